/*
 * On start, spawns a random number of Tank copies, shows eleven per tank in the Maxscore text and
 * hides loadsceneEND.
 */
using UnityEngine.UI;
using UnityEngine;

public class Spawnsystem : MonoBehaviour
{

    public Transform Tank;
    public GameObject loadsceneEND;
    public Text Maxscore;
    int value;

    // Use this for initialization
    void Start()
    {
        // The int overload excludes 4, so 1 to 3 tanks are spawned; 3 tanks show 33.
        int tank_num = Random.Range(1, 4);
        value = tank_num * 11;
        Maxscore.text = value.ToString();
        Debug.Log(" Spawn tank :" + tank_num + " times");

        for (int i = 1; i <= tank_num; i++)
        {
            Instantiate(Tank, new Vector3(Random.Range(-40f, 2f), 485f, Random.Range(-40f, 2f)), Tank.rotation);
        }
        loadsceneEND.SetActive(false);

    }

}
