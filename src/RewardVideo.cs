/*
 * Each button shows a rewarded video whose callback, only on completion, adds coins to the saved
 * "Coins" total: 15 for the first button, 30 for the second.
 */
using UnityEngine;


public class RewardVideo : MonoBehaviour
{
    public void RewardBtn1()
    {
        Advertisements.Instance.ShowRewardedVideo(CompleteMethod);
    }
    public void RewardBtn2()
    {
        Advertisements.Instance.ShowRewardedVideo(CompleteMethod1);
    }

    void CompleteMethod(bool completed)
    {
        if (completed)
        {
            // A missing key reads as 0, so the first reward stores 15.
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 15);
        }
    }
    void CompleteMethod1(bool completed)
    {
        if (completed)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 30);
        }
    }


    public static class PlayerPrefsHelper
    {

        public static void IncInt(string key, int coin)
        {
            PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + coin);
        }

    }
}
