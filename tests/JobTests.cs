using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs of shared/jobs.md, each through the scenes that the start builds. Every test begins
/// from empty PlayerPrefs and a fresh Advertisements.Instance.
/// </summary>
public class JobTests
{
    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        Advertisements.Instance = new Advertisements();
    }

    static GameObject Click(string name, string method, object value = null)
    {
        GameObject target = Host.Find(name);
        target.SendMessage(method, value);
        Host.Frame();
        return target;
    }

    [Fact]
    public void BuyingTheNextCharacterDeductsItsPriceAndUnlocksIt()
    {
        SceneManager.LoadScene(0);
        PlayerPrefs.SetInt("Coins", 90);
        Host.Frame();
        Click("Characterselector", "Arrowsliders", 1);
        Click("Characterselector", "Buynewcharacter");
        Assert.Equal(10, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("CharCollection"));
        Assert.Equal(1, PlayerPrefs.GetInt("playerINDEX"));
        Assert.False(Host.Find("BuyBTN").activeSelf);
    }
}
