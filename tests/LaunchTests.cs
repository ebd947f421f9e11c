/*
 * Runs Login with the country taken from PLAYFAB_COUNTRY and checks the scene it opens. With no
 * saved consent in the consent region it opens euconsent; otherwise it opens mainmenu, including
 * when sign-in or the profile call fails. ConsentTests checks that either consent choice is saved,
 * sent as the EU statistic and followed by the menu.
 */
using PlayFab;
using PlayFab.ClientModels;
using System.Reflection;
using UnityEngine;
using Xunit;

public class LaunchTests : SceneTest
{
    static void Launch(string country)
    {
        // The variable is process-wide, so it stays set for any later test in the same process.
        System.Environment.SetEnvironmentVariable("PLAYFAB_COUNTRY", country);
        Make<Login>("Login");
        Host.Run(0.1);
    }

    [Fact]
    public void SignInFromTheConsentRegionAsksForConsent()
    {
        Launch("DE");
        Assert.Equal("euconsent", Scene);
        Assert.NotNull(PlayFabServer.PlayerId);
    }

    [Theory]
    [InlineData("FR", 1)]
    [InlineData("US", 0)]
    public void SignInWithConsentSavedOrFromElsewhereOpensTheMenu(string country, int consent)
    {
        PlayerPrefs.SetInt("consent", consent);
        Launch(country);
        Assert.Equal("mainmenu", Scene);
    }

    [Fact]
    public void FailedSignInOpensTheMenuWithAHint()
    {
        PlayFabServer.Unreachable = true;
        var console = new System.IO.StringWriter();
        var previous = System.Console.Out;
        System.Console.SetOut(console);
        try
        {
            Launch("DE");
        }
        finally
        {
            System.Console.SetOut(previous);
        }
        Assert.Equal("mainmenu", Scene);
        Assert.Null(PlayFabServer.PlayerId);
        Assert.Contains("Please check internet connection", console.ToString());
    }

    [Fact]
    public void FailedProfileAfterSignInOpensTheMenu()
    {
        var login = Make<Login>("Login");
        // The service answers the sign-in, then the network drops before the profile comes back.
        PlayFabServer.Unreachable = true;
        typeof(Login).GetMethod("OnLoginSuccess", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(login, new object[] { new LoginResult { PlayFabId = "A1" } });
        Assert.Equal("mainmenu", Scene);
    }
}

public class ConsentTests : SceneTest
{
    [Theory]
    [InlineData(nameof(Consent.ConsentPA), 1)]
    [InlineData(nameof(Consent.ConsentNPA), 2)]
    public void ChoiceIsSavedSentAndOpensTheMenu(string button, int value)
    {
        Make<Login>("Login");
        Host.Run(0.1);
        var consent = Make<Consent>("Consent");
        Host.Run(0.1);
        typeof(Consent).GetMethod(button).Invoke(consent, null);
        Assert.Equal(value, PlayerPrefs.GetInt("consent"));
        Assert.Equal(value, PlayFabServer.Statistic("EU"));
        Assert.Equal("mainmenu", Scene);
    }
}
