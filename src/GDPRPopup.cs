using UnityEngine;
using UnityEngine.UI;
using System.Linq.Expressions;

public class GDPRPopup : MonoBehaviour
{

    public string privacyURL;
    public trafic trafic ;
    void Start()
    {
        // The popup shows only until a consent choice is saved, then stays hidden on later starts.
        if (!Advertisements.Instance.UserConsentWasSet())
        {
                // Show the GDPR popup when the userconsent was not set yet
                gameObject.SetActive(true);
            GetComponent<Popup>().Open();
            }
            else
            {
                gameObject.SetActive(false);
            }
    }

    public void YesButtonPressed()
    {
        // Confirm pressed. Save the state and start initialization
        Advertisements.Instance.SetUserConsent(true);
        // Consent is stored before Initialize, on either answer, so initialization runs with the
        // choice already set.
        Advertisements.Instance.Initialize();
        GetComponent<Popup>().Close();
        trafic.SHowTrafic();
    }

    public void NoButtonPressed()
    {
        // Cancel pressed. Save the state and start initialization
        Advertisements.Instance.SetUserConsent(false);
        Advertisements.Instance.Initialize();
        GetComponent<Popup>().Close();
        trafic.SHowTrafic();
    }

    public void openLink(string URL)
    {
        Application.OpenURL(URL);
    }
    public void openPricvy()
    {
        Application.OpenURL(privacyURL);
    }

}
