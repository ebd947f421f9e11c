/*
 * Drives MainMenu's buttons and BackButton and checks the scene each one opens. It also checks the
 * xCount open counter and when the consent button is visible.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void EachButtonOpensItsSceneAndCountsTheOpen()
    {
        string[,] buttons =
        {
            { "Arrow", "arrow" }, { "Siren", "siren" }, { "Help", "help" }, { "Stop", "stop" },
            { "Sos", "sos" }, { "GetRide", "getride" }, { "Slow", "slow" }, { "StopWatch", "timer" },
            { "Taxi", "taxi" }, { "Wave", "wave" }, { "FreeHand", "freehand" },
        };
        for (int i = 0; i < buttons.GetLength(0); i++)
        {
            // A fresh menu is opened for each button because pressing one leaves the menu. xCount
            // is expected to rise by one per button, reaching 11 after the last.
            typeof(MainMenu).GetMethod(buttons[i, 0]).Invoke(OpenMenu(), null);
            Assert.Equal(buttons[i, 1], Scene);
            Assert.Equal(i + 1, PlayerPrefs.GetInt("xCount"));
        }
    }

    [Fact]
    public void OpenConsentCountsNothing()
    {
        PlayerPrefs.SetInt("xCount", 2);
        OpenMenu().OpenConsent();
        Assert.Equal("euconsent", Scene);
        Assert.Equal(2, PlayerPrefs.GetInt("xCount"));
    }

    [Fact]
    public void ConsentButtonShowsOnlyWithAConsentSaved()
    {
        Assert.False(OpenMenu().consentBut.gameObject.activeSelf);
        PlayerPrefs.SetInt("consent", 2);
        Assert.True(OpenMenu().consentBut.gameObject.activeSelf);
    }

    [Fact]
    public void BackKeyAndBackButtonOpenTheMenu()
    {
        SceneManager.LoadScene("siren");
        var back = Make<BackButton>("Back");
        Host.Run(0.1);
        Assert.Equal("siren", Scene);
        // A pressed key counts as down only during the next frame, so one Host.Frame is enough to
        // act on Escape.
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Equal("mainmenu", Scene);

        SceneManager.LoadScene("help");
        Make<BackButton>("Back").MainMenu();
        Assert.Equal("mainmenu", Scene);
    }
}
