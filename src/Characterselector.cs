/*
 * Runs a character picker and shop whose state lives in PlayerPrefs. Arrow presses move
 * indexSlider over five characters and set the price label. Every frame, Update reloads the stored
 * coins and ownership level and shows the one model object for indexSlider. If that character is
 * owned, Update hides the buy button and saves it as the chosen player. Buynewcharacter charges
 * coins and raises the stored ownership level to the character after the last owned pick.
 */
using UnityEngine;
using UnityEngine.UI;

public class Characterselector : MonoBehaviour
{
    /// <summary>
    /// Last slider position that Update found owned, first loaded from playerINDEX; Buynewcharacter
    /// buys the character one above it.
    /// </summary>
    public int Indexplayer;
    /// <summary>
    /// Character currently shown, kept within 0 to 4 by Arrowsliders.
    /// </summary>
    public int indexSlider = 0;
    /// <summary>
    /// One object per character; Update activates only the one whose number equals indexSlider.
    /// </summary>
    public GameObject f0, f1, f2, f3, f4;
    public GameObject Panel_Select;
    public GameObject BuyBTN;
    public Text PriceTXT;
    /// <summary>
    /// Cached copy of the Coins key, refreshed every frame by Update.
    /// </summary>
    public int coins;
    /// <summary>
    /// Highest owned character index; character i counts as owned when this is at least i.
    /// </summary>
    public int CharCollection;
    void Start()
    {
        // Writes 0 on first run so the first character starts out owned.
        if (PlayerPrefs.HasKey("CharCollection"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("CharCollection", 0);
        }
        CharCollection =PlayerPrefs.GetInt("CharCollection");

        coins = PlayerPrefs.GetInt("Coins");

        // PlayerPrefs.GetInt returns 0 for a missing key, so reading before the default is written
        // below gives the same value.
        Indexplayer = PlayerPrefs.GetInt("playerINDEX");
        indexSlider = Indexplayer;
        if (PlayerPrefs.HasKey("playerINDEX"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("playerINDEX", 0);
        }
    }

    public void ShowSHOP()
    {
        Panel_Select.SetActive(true);
    }
    public void Isdone()
    {
        Panel_Select.SetActive(false);
    }

    /// <summary>
    /// Direction 0 moves left, 1 moves right, and other values do nothing. Each step sets the label
    /// to the price of the character it lands on, so moving right from 2 gives index 3 and
    /// "400.00".
    /// </summary>
    public void Arrowsliders(int direction)
    {
        if (direction == 0)
        {
            if (indexSlider > 0)
            {
                indexSlider--;

                if (indexSlider == 0)
                {
                    PriceTXT.text = "00.00";
                }

                if (indexSlider == 1)
                {
                PriceTXT.text = "80.00";
                }

                if (indexSlider == 2)
                {
                PriceTXT.text = "150.00";
                }

                if (indexSlider == 3)
                {
                PriceTXT.text = "400.00";
            }

            }
        }
        else if (direction == 1)
        {
            // Index 4 is the last character, so a right press there changes nothing.
            if (indexSlider < 4)
            {
                if (indexSlider == 0)
                {
                PriceTXT.text = "80.00";
                indexSlider++;


                }
                else if (indexSlider == 1)
                {
                PriceTXT.text = "150.00";
                indexSlider++;


                }
                else if (indexSlider == 2)
                {
                PriceTXT.text = "400.00";
                indexSlider++;


                }
                else if (indexSlider == 3)
                {
                PriceTXT.text = "600.00";
                indexSlider++;


                }
            }
        }
    }

    /// <summary>
    /// Indexplayer 1, CharCollection below 2 and more than 150 coins deducts 150 and sets the level
    /// to 2. The fields are not updated here; Update reloads them next frame. Indexplayer stays
    /// fixed throughout, so at most one branch matches.
    /// </summary>
    public void Buynewcharacter()
    {

        if (CharCollection < 1)
        {
            if(Indexplayer == 0)
            {
                if (coins > 80)
                {
                    GutFee(80);
                    getCharCollection(1, false);
                }
            }

        }

        if (CharCollection < 2)
        {
            if (Indexplayer == 1)
            {
                if (coins > 150)
                {
                    GutFee(150);
                    getCharCollection(2, false);
                }
            }
        }

        if (CharCollection < 3)
        {
            if (Indexplayer == 2)
            {
                if (coins > 400)
                {
                    GutFee(400);
                    getCharCollection(3, false);
                }
            }
        }

        if (CharCollection < 4)
        {
            if (Indexplayer == 3)
            {
                if (coins > 600)
                {
                    GutFee(600);
                    getCharCollection(4, false);
                }
            }
        }
    }

    public void Buynewcharacter(int index)
    {
    }

    /// <summary>
    /// Replaces the stored coin total with v rather than adding to it.
    /// </summary>
    public void getcoin(int v)
    {
        PlayerPrefs.SetInt("Coins", v);
    }
    /// <summary>
    /// Reads the total fresh from PlayerPrefs instead of the cached coins field and subtracts v.
    /// </summary>
    public void GutFee(int v)
    {
        PlayerPrefs.SetInt("Coins",( PlayerPrefs.GetInt("Coins") - v));
    }
    /// <summary>
    /// With add false the stored level is overwritten by v; with add true v is added to it.
    /// </summary>
    public void getCharCollection (int v,bool add = false )
    {

        if (add)
        {
            PlayerPrefs.SetInt("CharCollection", (PlayerPrefs.GetInt("CharCollection") + v));
        }
        else
        {
            PlayerPrefs.SetInt("CharCollection",v);
        }


   
    }



 

    /// <summary>
    /// For indexSlider, shows its object, then either hides the buy button and saves the choice
    /// when owned, or shows the button.
    /// </summary>
    void Update()
    {
        coins = PlayerPrefs.GetInt("Coins");
        CharCollection = PlayerPrefs.GetInt("CharCollection");

        switch (indexSlider)
        {
            case 0:
                if (CharCollection >= 0)
                {
                    BuyBTN.SetActive(false);
                    PlayerPrefs.SetInt("playerINDEX", indexSlider);
                    Indexplayer = indexSlider;
                }
                else
                {
                    BuyBTN.SetActive(true);
                }
                f0.SetActive(true);
                f1.SetActive(false);
                f2.SetActive(false);
                f3.SetActive(false);
                f4.SetActive(false);
                break;
            case 1:
                if (CharCollection >= 1)
                {
                    BuyBTN.SetActive(false);
                    PlayerPrefs.SetInt("playerINDEX", indexSlider);
                    Indexplayer = indexSlider;
                }
                else
                {
                    BuyBTN.SetActive(true);
                }
                f0.SetActive(false);
                f1.SetActive(true);
                f2.SetActive(false);
                f3.SetActive(false);
                f4.SetActive(false);
                break;
            case 2:
                if (CharCollection >= 2)
                {
                    BuyBTN.SetActive(false);
                    PlayerPrefs.SetInt("playerINDEX", indexSlider);
                    Indexplayer = indexSlider;
                }
                else
                {
                    BuyBTN.SetActive(true);
                }
                f0.SetActive(false);
                f1.SetActive(false);
                f2.SetActive(true);
                f3.SetActive(false);
                f4.SetActive(false);
                break;
            case 3:
                if (CharCollection >= 3)
                {
                    BuyBTN.SetActive(false);
                    PlayerPrefs.SetInt("playerINDEX", indexSlider);
                    Indexplayer = indexSlider;
                }
                else
                {
                    BuyBTN.SetActive(true);
                }
                f0.SetActive(false);
                f1.SetActive(false);
                f2.SetActive(false);
                f3.SetActive(true);
                f4.SetActive(false);
                break;
            case 4:
                if (CharCollection >=4)
                {
                    BuyBTN.SetActive(false);
                    PlayerPrefs.SetInt("playerINDEX", indexSlider);
                    Indexplayer = indexSlider;
                }
                else
                {
                    BuyBTN.SetActive(true);
                } f0.SetActive(false);
                f1.SetActive(false);
                f2.SetActive(false);
                f3.SetActive(false);
                f4.SetActive(true);
                break;
            default:
                break;
        }
    }
}
