using UnityEngine;

/// <summary>
/// Opens and closes the object it sits on, as GDPRPopup asks.
/// </summary>
public class Popup : MonoBehaviour
{
    public void Open()
    {
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
