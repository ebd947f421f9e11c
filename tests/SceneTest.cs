using GoogleMobileAds.Api;
using PlayFab;
using UnityEngine;
using UnityEngine.SceneManagement;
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
}
