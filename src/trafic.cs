/*
 * Makes its own object active when SHowTrafic is sent.
 */
using UnityEngine;

public class trafic : MonoBehaviour
{
    public void SHowTrafic()
    {
        gameObject.SetActive(true);
    }
}
