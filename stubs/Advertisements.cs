// Stand-in for the mobile ads library, an ad service that can't run here: it shows no ads, and
// a rewarded video counts as watched to the end once the ads are initialized.
using System;
using UnityEngine;

public class Advertisements
{
    public static Advertisements Instance = new Advertisements();
    bool initialized;

    public bool UserConsentWasSet()
    {
        return PlayerPrefs.HasKey("UserConsent");
    }

    public void SetUserConsent(bool accept)
    {
        PlayerPrefs.SetInt("UserConsent", accept ? 1 : 0);
    }

    public void Initialize()
    {
        initialized = true;
    }

    public void ShowInterstitial()
    {
        if (initialized)
        {
            Console.WriteLine("Interstitial shown");
        }
    }

    public void ShowRewardedVideo(Action<bool> CompleteMethod)
    {
        CompleteMethod(initialized);
    }
}
