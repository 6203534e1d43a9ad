/*
 * Runs the game's scripts through Host and the stub engine: it loads scenes, sends button methods
 * by name, and reads the printed frames and PlayerPrefs. PlayerPrefs, Advertisements.Instance,
 * Host.scene and Console output are static and shared, so the assembly attribute turns off
 * parallel runs. Each test captures Console into its own writer, so OpenURL, Debug.Log and printed
 * frames can be searched. Click does what a typed line does in Host.Main: one message, then one
 * frame.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs of shared/jobs.md, each through the scenes that the start builds, then the rules they
/// rest on. Every test begins from empty PlayerPrefs and a fresh Advertisements.Instance.
/// </summary>
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test reads only its own output.
    /// </summary>
    StringWriter output = new StringWriter();

    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        Advertisements.Instance = new Advertisements();
        // SetOut is process-wide, and every frame, Debug.Log and OpenURL line after this goes into
        // the writer.
        Console.SetOut(output);
    }

    /// <summary>
    /// The value's runtime type picks the method, so passing 1 finds only a method that takes an
    /// int.
    /// </summary>
    static void Click(string name, string method, object value = null)
    {
        Host.Find(name).SendMessage(method, value);
        Host.Frame();
    }

    /// <summary>
    /// Throws a NullReferenceException when no scene object has that name, because Host.Find then
    /// gives null.
    /// </summary>
    static T Find<T>(string name) where T : Component
    {
        return Host.Find(name).GetComponent<T>();
    }

    static string[] Shown()
    {
        return new[] { "f0", "f1", "f2", "f3", "f4" }.Where(name => Host.Find(name).activeSelf).ToArray();
    }

    /// <summary>
    /// The stub calls the callback at once with its initialized flag, so this is true only after
    /// Initialize has run on the current Instance.
    /// </summary>
    static bool Completes()
    {
        bool completed = false;
        Advertisements.Instance.ShowRewardedVideo(done => completed = done);
        return completed;
    }

    [Fact]
    public void TheGameStartsOnTheMenuWiredAndStarted()
    {
        SceneManager.LoadScene(0);
        Host.Frame();
        Component[] scripts = { Find<GDPRPopup>("GDPRPopup"), Find<Characterselector>("Characterselector"), Find<loadscene>("loadscene") };
        foreach (Component script in scripts)
        {
            // GetFields returns only public fields, which are the ones Host wires.
            foreach (FieldInfo field in script.GetType().GetFields())
            {
                Assert.NotNull(field.GetValue(script));
            }
        }
        Assert.True(PlayerPrefs.HasKey("CharCollection"));
        Assert.True(PlayerPrefs.HasKey("playerINDEX"));
        // The names must be adjacent in the printed frame. This passes only if trafic is hidden
        // between GDPRPopup and Characterselector, and f1 to f4, Panel_Select and BuyBTN are
        // hidden between f0 and PriceTXT.
        Assert.Contains("GDPRPopup Characterselector f0 PriceTXT=00.00", output.ToString());
    }

    [Fact]
    public void AdsAreInitializedAtStart()
    {
        // No scene has loaded yet, so nothing has initialized the fresh instance.
        Assert.False(Completes());
        SceneManager.LoadScene(0);
        Assert.True(Completes());
    }

    [Theory]
    [InlineData("YesButtonPressed")]
    [InlineData("NoButtonPressed")]
    public void EitherAnswerSavesTheChoiceAndClosesThePopupForGood(string answer)
    {
        SceneManager.LoadScene(0);
        // A new uninitialized instance means a true result from Completes below shows that the
        // answer itself initialized ads.
        Advertisements.Instance = new Advertisements();
        Assert.True(Host.Find("GDPRPopup").activeSelf);
        Assert.False(Host.Find("trafic").activeSelf);
        Click("GDPRPopup", answer);
        Assert.True(Advertisements.Instance.UserConsentWasSet());
        Assert.True(Completes());
        Assert.False(Host.Find("GDPRPopup").activeSelf);
        Assert.True(Host.Find("trafic").activeSelf);

        // The reload builds new objects, so the popup staying hidden depends only on the consent
        // kept in PlayerPrefs.
        SceneManager.LoadScene(0);
        Assert.False(Host.Find("GDPRPopup").activeSelf);
        Assert.False(Host.Find("trafic").activeSelf);
    }

    [Fact]
    public void PrivacyAndLinksOpenTheirUrls()
    {
        SceneManager.LoadScene(0);
        // The method name is sent exactly as it is spelled in the script.
        Click("GDPRPopup", "openPricvy");
        Assert.Contains("OpenURL " + Find<GDPRPopup>("GDPRPopup").privacyURL, output.ToString());
        Click("GDPRPopup", "openLink", "https://example.org/help");
        Assert.Contains("OpenURL https://example.org/help", output.ToString());
    }

    [Fact]
    public void TheShopPanelShowsThenHides()
    {
        SceneManager.LoadScene(0);
        Click("Characterselector", "ShowSHOP");
        Assert.True(Host.Find("Panel_Select").activeSelf);
        Click("Characterselector", "Isdone");
        Assert.False(Host.Find("Panel_Select").activeSelf);
    }

    [Fact]
    public void BrowsingShowsOnlyTheLandedCharacterAndSavesItWhenOwned()
    {
        // The test treats index 1 as owned. One right arrow from 0 shows only f1, keeps BuyBTN
        // hidden and saves playerINDEX 1. A second arrow lands on 2, which shows BuyBTN and leaves
        // playerINDEX at 1.
        PlayerPrefs.SetInt("CharCollection", 1);
        SceneManager.LoadScene(0);
        Click("Characterselector", "Arrowsliders", 1);
        Assert.Equal(new[] { "f1" }, Shown());
        Assert.False(Host.Find("BuyBTN").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("playerINDEX"));

        Click("Characterselector", "Arrowsliders", 1);
        Assert.True(Host.Find("BuyBTN").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("playerINDEX"));
    }

    [Fact]
    public void ArrowsStopAtTheEndsAndShowTheLandedPrice()
    {
        SceneManager.LoadScene(0);
        Characterselector shop = Find<Characterselector>("Characterselector");
        Click("Characterselector", "Arrowsliders", 0);
        Assert.Equal(0, shop.indexSlider);
        string[] prices = { "00.00", "80.00", "150.00", "400.00", "600.00" };
        for (int step = 1; step <= 5; step++)
        {
            Click("Characterselector", "Arrowsliders", 1);
            // Five right arrows from 0 give 1, 2, 3, 4, 4, so the index stops at the last
            // character.
            Assert.Equal(Math.Min(step, 4), shop.indexSlider);
            Assert.Equal(prices[shop.indexSlider], shop.PriceTXT.text);
            Assert.Equal(new[] { "f" + shop.indexSlider }, Shown());
        }
        for (int step = 1; step <= 5; step++)
        {
            Click("Characterselector", "Arrowsliders", 0);
            // Five left arrows from 4 give 3, 2, 1, 0, 0.
            Assert.Equal(Math.Max(4 - step, 0), shop.indexSlider);
            Assert.Equal(prices[shop.indexSlider], shop.PriceTXT.text);
            Assert.Equal(new[] { "f" + shop.indexSlider }, Shown());
        }
    }

    [Fact]
    public void BuyingTheNextCharacterDeductsItsPriceAndUnlocksIt()
    {
        SceneManager.LoadScene(0);
        PlayerPrefs.SetInt("Coins", 90);
        // Frame runs the scripts' Update with the new coin count before the click.
        Host.Frame();
        Click("Characterselector", "Arrowsliders", 1);
        Click("Characterselector", "Buynewcharacter");
        // 90 minus the price of 80 for character 1 leaves 10.
        Assert.Equal(10, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("CharCollection"));
        Assert.Equal(1, PlayerPrefs.GetInt("playerINDEX"));
        Assert.False(Host.Find("BuyBTN").activeSelf);
    }

    [Fact]
    public void BuyingNeedsMoreThanThePriceAndBuysOneCharacterACall()
    {
        SceneManager.LoadScene(0);
        int[] prices = { 80, 150, 400, 600 };
        for (int index = 1; index <= 4; index++)
        {
            // With exactly the price, nothing is bought. Price plus one buys the character and
            // leaves 1 coin: for index 2, 151 minus 150 is 1. The arrow then moves on to the next
            // character.
            PlayerPrefs.SetInt("Coins", prices[index - 1]);
            Host.Frame();
            Click("Characterselector", "Buynewcharacter");
            Assert.Equal(index - 1, PlayerPrefs.GetInt("CharCollection"));

            PlayerPrefs.SetInt("Coins", prices[index - 1] + 1);
            Host.Frame();
            Click("Characterselector", "Buynewcharacter");
            Assert.Equal(1, PlayerPrefs.GetInt("Coins"));
            Assert.Equal(index, PlayerPrefs.GetInt("CharCollection"));
            Click("Characterselector", "Arrowsliders", 1);
        }

        // After a reset, 5000 coins still unlock only character 1 at 80, leaving 4920.
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene(0);
        PlayerPrefs.SetInt("Coins", 5000);
        Host.Frame();
        Click("Characterselector", "Buynewcharacter");
        Assert.Equal(1, PlayerPrefs.GetInt("CharCollection"));
        Assert.Equal(4920, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void CoinAndUnlockBookkeeping()
    {
        SceneManager.LoadScene(0);
        Characterselector shop = Find<Characterselector>("Characterselector");
        PlayerPrefs.SetInt("Coins", 20);
        // The expected value is 50, not 70, so getcoin sets the count instead of adding to it.
        shop.getcoin(50);
        Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
        // 50 minus 20 is 30. IncInt then adds 5, which makes 35.
        shop.GutFee(20);
        Assert.Equal(30, PlayerPrefs.GetInt("Coins"));
        RewardVideo.PlayerPrefsHelper.IncInt("Coins", 5);
        Assert.Equal(35, PlayerPrefs.GetInt("Coins"));
        // With false the collection is set to 2. With true it adds 1, which makes 3.
        shop.getCharCollection(2, false);
        Assert.Equal(2, PlayerPrefs.GetInt("CharCollection"));
        shop.getCharCollection(1, true);
        Assert.Equal(3, PlayerPrefs.GetInt("CharCollection"));
    }

    [Fact]
    public void RewardedVideosPayOnlyWhenWatchedToTheEnd()
    {
        SceneManager.LoadScene(0);
        Click("RewardVideo", "RewardBtn1");
        // The first video pays 15 and the second pays 30, since 45 minus 15 is 30.
        Assert.Equal(15, PlayerPrefs.GetInt("Coins"));
        Click("RewardVideo", "RewardBtn2");
        Assert.Equal(45, PlayerPrefs.GetInt("Coins"));

        // The uninitialized instance reports the video as unfinished, so neither button pays.
        Advertisements.Instance = new Advertisements();
        Click("RewardVideo", "RewardBtn1");
        Click("RewardVideo", "RewardBtn2");
        Assert.Equal(45, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void LoadingALevelShowsSplashAndAnInterstitialThenTheLevel()
    {
        SceneManager.LoadScene(0);
        // The reference is kept because the load replaces Host.scene, and Host.Find would no
        // longer find the menu's splash.
        GameObject splash = Host.Find("splash");
        Click("loadscene", "Loadlevel", 3);
        Assert.True(splash.activeSelf);
        Assert.Contains("Interstitial shown", output.ToString());
        Assert.NotNull(Host.Find("Spawnsystem"));
    }

    [Fact]
    public void TheLevelDropsOneToThreeTanksAndShowsElevenATank()
    {
        // Indices 1 to 3 should each come up over 50 loads, and index 0 never.
        bool[] seen = new bool[4];
        for (int load = 0; load < 50; load++)
        {
            // Clearing the output lets Contains match only this load's lines.
            output.GetStringBuilder().Clear();
            SceneManager.LoadScene(1);
            int tanks = Host.scene.Count(item => item.name == "Tank(Clone)");
            Assert.InRange(tanks, 1, 3);
            seen[tanks] = true;
            // Each tank adds 11, so two tanks should show "22".
            Assert.Equal((tanks * 11).ToString(), Find<UnityEngine.UI.Text>("Maxscore").text);
            Assert.Contains(" Spawn tank :" + tanks + " times", output.ToString());
            Assert.False(Host.Find("loadsceneEND").activeSelf);
        }
        Assert.Equal(new[] { false, true, true, true }, seen);
    }
}
