/*
 * Records the player's ad personalisation choice: each button handler stores 1 or 2 under the
 * "consent" PlayerPrefs key, reports it to PlayFab as the "EU" statistic and opens the main menu.
 */
using System.Collections.Generic;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine.SceneManagement;

public class Consent : MonoBehaviour {

    int userconsent;

    // Use this for initialization
    void Start () {
		
	}
	
    public void ConsentPA()
    {
        userconsent = 1;
        PlayerPrefs.SetInt("consent", userconsent);
        UpdateConsent();
        SceneManager.LoadScene("mainmenu");
    }

    public void ConsentNPA()
    {
        // AdBanner reads this value and adds the "npa" = "1" extra to every ad request when it is
        // 2.
        userconsent = 2;
        PlayerPrefs.SetInt("consent", userconsent);
        UpdateConsent();
        SceneManager.LoadScene("mainmenu");
    }

    private void UpdateConsent()
    {
        var request = new UpdatePlayerStatisticsRequest
        {
            // request.Statistics is a list, so multiple StatisticUpdate objects can be defined if required.
            Statistics = new List<StatisticUpdate> {
               new StatisticUpdate { StatisticName = "EU", Value = userconsent },
            }
        };
        // Asynchronous; the scene load after it does not wait, so only the logged result shows
        // success or failure.
        PlayFabClientAPI.UpdatePlayerStatistics(request,
                    result =>
                    {
                        Debug.Log("CompleteEU");
                    },
                    error => { Debug.Log(error.GenerateErrorReport()); });
    }
}
