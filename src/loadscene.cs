/*
 * Shows a splash object, then an interstitial ad, then loads the scene at build index 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class loadscene : MonoBehaviour {

    public GameObject splash;
    public GameObject playersetting;
    public Slider slider;
    public bool lod;
    public float timeLeft = 30f;

    public void Loadlevel(int index)
    {
        // The splash is activated first so it is visible while the ad and the scene load run.
        splash.SetActive(true);
        AsynchronousLoad(1);
    }

    void AsynchronousLoad(int scene)
    {
        Advertisements.Instance.ShowInterstitial();
        
                SceneManager.LoadScene(scene);
               

    }
  


}
