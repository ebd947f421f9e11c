using GoogleMobileAds.Api;
using PlayFab;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-ins hold static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a new player, with no objects, prefs, accounts or ads.
public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Reset();
        AdServer.Reset();
        PlayFabServer.Reset();
        System.Environment.SetEnvironmentVariable("PLAYFAB_COUNTRY", null);
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    // An object of the scene, with its component, as Unity would load it.
    protected static T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    // The menu scene: MainMenu on "ScriptRunnerMain" and the consent button, hidden; one frame run.
    protected static MainMenu OpenMenu()
    {
        SceneManager.LoadScene("mainmenu");
        var menu = Make<MainMenu>("ScriptRunnerMain");
        menu.consentBut = Make<Button>("ConsentButton");
        menu.consentBut.gameObject.SetActive(false);
        Host.Frame();
        return menu;
    }

    // Lamps name1 to name(count - 1), black, as laid out in the scene; slot 0 is left empty.
    protected static T[] Lamps<T>(string name, int count) where T : Graphic, new()
    {
        var lamps = new T[count];
        for (int i = 1; i < count; i++)
        {
            lamps[i] = Make<T>(name + i);
            lamps[i].color = Color.black;
        }
        return lamps;
    }

    // The lamps from 1 on that are shown and lit, in runs of one colour: "r1-25 b31-55"; y is any
    // colour but red and blue.
    protected static string Lights(IList<Graphic> lamps)
    {
        var runs = new List<string>();
        for (int i = 1; i < lamps.Count; i++)
        {
            char colour = Letter(lamps[i]);
            int last = i;
            while (last + 1 < lamps.Count && Letter(lamps[last + 1]) == colour)
                last++;
            if (colour != ' ')
                runs.Add(last == i ? $"{colour}{i}" : $"{colour}{i}-{last}");
            i = last;
        }
        return string.Join(" ", runs);
    }

    static char Letter(Graphic lamp) =>
        !lamp.gameObject.activeSelf || lamp.color.Equals(Color.black) ? ' '
        : lamp.color.Equals(Color.red) ? 'r' : lamp.color.Equals(Color.blue) ? 'b' : 'y';

    // The lights after each step of the given length, the first after first seconds.
    protected static string[] Steps(IList<Graphic> lamps, double first, double step, int count)
    {
        var seen = new string[count];
        for (int i = 0; i < count; i++)
        {
            Host.Run(i == 0 ? first : step);
            seen[i] = Lights(lamps);
        }
        return seen;
    }
}
