using UnityEngine;

public class admanager : MonoBehaviour
{

    void Start()
    {
        // Keeps this object alive across scene loads, so Start isn't rerun.
        DontDestroyOnLoad(this);
        Advertisements.Instance.Initialize();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
