// The start: a console program that does the engine's part and no more. It builds the scenes as
// the editor's scene files would, runs Start and Update, and takes typed button clicks.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// The objects of the current scene.
    /// </summary>
    public static List<GameObject> scene = new List<GameObject>();

    static void Main()
    {
        SceneManager.LoadScene(0);
        Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // <object> <method> [argument]: an int where it parses, else a string.
            string[] words = line.Trim().Split(' ', 3);
            GameObject target = words.Length > 1 ? Find(words[0]) : null;
            if (target == null)
            {
                Console.WriteLine("No object named " + words[0]);
                continue;
            }
            object argument = null;
            if (words.Length > 2)
            {
                argument = int.TryParse(words[2], out int number) ? number : words[2];
            }
            target.SendMessage(words[1], argument);
            Frame();
        }
    }

    public static GameObject Find(string name)
    {
        return scene.Find(item => item.name == name);
    }

    static GameObject Add(string name, bool active = true)
    {
        GameObject item = new GameObject(name);
        item.SetActive(active);
        scene.Add(item);
        return item;
    }

    /// <summary>
    /// Replaces the current scene's objects with that scene's, every public field wired, then
    /// sends Start to each active one. Scene 0 is the menu, scene 1 the level.
    /// </summary>
    public static void Load(int index)
    {
        scene.Clear();
        if (index == 0)
        {
            Add("admanager").AddComponent<admanager>();
            GameObject popup = Add("GDPRPopup");
            popup.AddComponent<Popup>();
            GDPRPopup gdpr = popup.AddComponent<GDPRPopup>();
            gdpr.privacyURL = "https://example.com/privacy";
            gdpr.trafic = Add("trafic", false).AddComponent<trafic>();
            Characterselector shop = Add("Characterselector").AddComponent<Characterselector>();
            shop.f0 = Add("f0");
            shop.f1 = Add("f1");
            shop.f2 = Add("f2");
            shop.f3 = Add("f3");
            shop.f4 = Add("f4");
            shop.Panel_Select = Add("Panel_Select", false);
            shop.BuyBTN = Add("BuyBTN");
            shop.PriceTXT = Add("PriceTXT").AddComponent<Text>();
            shop.PriceTXT.text = "00.00";
            Add("RewardVideo").AddComponent<RewardVideo>();
            loadscene loader = Add("loadscene").AddComponent<loadscene>();
            loader.splash = Add("splash", false);
            loader.playersetting = Add("playersetting");
            loader.slider = Add("slider").AddComponent<Slider>();
        }
        else
        {
            Spawnsystem spawn = Add("Spawnsystem").AddComponent<Spawnsystem>();
            // The prefab lives outside the scene.
            spawn.Tank = new GameObject("Tank").AddComponent<Transform>();
            spawn.loadsceneEND = Add("loadsceneEND");
            spawn.Maxscore = Add("Maxscore").AddComponent<Text>();
        }
        SendToActive("Start");
    }

    static void SendToActive(string methodName)
    {
        foreach (GameObject item in scene.ToArray())
        {
            if (item.activeSelf)
            {
                item.SendMessage(methodName);
            }
        }
    }

    /// <summary>
    /// Sends Update to each active object, then prints the screen: the active objects' names,
    /// each Text's followed by its text.
    /// </summary>
    public static void Frame()
    {
        SendToActive("Update");
        List<string> shown = new List<string>();
        foreach (GameObject item in scene)
        {
            if (item.activeSelf)
            {
                Text text = item.GetComponent<Text>();
                shown.Add(text == null ? item.name : item.name + "=" + text.text);
            }
        }
        Console.WriteLine(string.Join(" ", shown));
    }
}
