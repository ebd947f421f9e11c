/*
 * Signs the device into PlayFab at startup and picks the first scene from the player's country.
 * Start sends a device-ID login that also creates an account. On success the profile is requested
 * with locations, and ResultLocation sets consent when the country is in countrylist. It loads
 * euconsent unless a stored consent flag is nonzero; every failure path logs and loads mainmenu.
 * Awake keeps one instance alive across scene loads.
 */
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Login : MonoBehaviour {

    string PlayFabId ;
    string country;



    public bool consent = false;
    private bool gameOn;

    void Awake()
    {
        DontDestroyOnLoad(this);

        // Because this object survives loads, reopening its scene would add a second copy, so the
        // newcomer destroys itself and the login runs once.
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
        }
    }

    string[] countrylist = new string[] { "AT","BE","BG","HR","CH","CY","CZ","DK","EE","FI", "FR","DE","GR","HU","IS", "IE","IT","LV","LI","LT", "LU" ,"MT",
                                            "NL","NO","PL","PT","RO","SK","SI","SE","ES","GB" };

    // Use this for initialization
    void Start ()
    {


        //login Play Fab
        PlayFabSettings.TitleId = "YOUR_TITLE_ID";
        var request = new LoginWithAndroidDeviceIDRequest { AndroidDeviceId = SystemInfo.deviceUniqueIdentifier, CreateAccount = true };
        PlayFabClientAPI.LoginWithAndroidDeviceID(request, OnLoginSuccess,OnLoginFailure);

    }
	
	// Update is called once per frame
	void Update ()
    {

    }

  void OnLoginSuccess(LoginResult result)
    {
        Debug.Log("Login");
        PlayFabId = result.PlayFabId;

        var request = new GetPlayerProfileRequest
        {
            //Player request Location from playFab
            PlayFabId = result.PlayFabId,
            ProfileConstraints = new PlayerProfileViewConstraints { ShowLocations = true }
        };

        // On failure the report is logged and the main menu opens, as after a failed sign-in.
        PlayFabClientAPI.GetPlayerProfile(request,ResultLocation, error => {Debug.LogError( error.GenerateErrorReport());SceneManager.LoadScene("mainmenu"); });
    }


   public void ResultLocation(GetPlayerProfileResult locationresult)
    {

        List<LocationModel> locations = locationresult.PlayerProfile.Locations;
        
        foreach(LocationModel m in locations) 
        {
            
            Debug.Log(m.CountryCode);
            // With several locations the last code wins; with none, country stays null, matches no
            // entry and leads to mainmenu.
            country = m.CountryCode.ToString();
        }

            // Player country is in the consent region
            foreach (string _country in countrylist)
            {
                if (country == _country)
                {
                    consent = true;

                }
            }

        // GetInt returns 0 for a key never saved, so a player in the region sees euconsent until a
        // nonzero value is stored.
        int consented=PlayerPrefs.GetInt("consent");

        if (consent==true && consented==0)
            SceneManager.LoadScene("euconsent");
        else
        {
            SceneManager.LoadScene("mainmenu");
        }
            
        


    }
    

    void OnLoginFailure(PlayFabError error)
    {
        Debug.LogError(error.GenerateErrorReport());
        // Only this exact report text prints the hint; any other error still opens mainmenu.
        if (error.GenerateErrorReport() == "/Client/LoginWithAndroidDeviceID: Cannot resolve destination host")
            print("Please check internet connection");
        SceneManager.LoadScene("mainmenu");

    }
}
