/*
 * Holds a public coin count; its Start and Update do nothing.
 */
using UnityEngine;

public class Coinsystem : MonoBehaviour
{
    public int coins;
    void Start()
    {
        
    }

    void Update()
    {
    }

}
