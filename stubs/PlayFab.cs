// Stand-in for PlayFab's client SDK for Unity (namespaces PlayFab and PlayFab.ClientModels), a
// game's sign-in and statistics server that no registry serves and that is not rebuilt: the calls
// that the scripts make, answered at once from accounts in memory, and PlayFabServer, which holds
// those accounts and the setting that the service is unreachable. The player's country is the
// environment variable PLAYFAB_COUNTRY (a two-letter code; unset: no location).
using System;
using System.Collections.Generic;
using PlayFab.ClientModels;

namespace PlayFab
{
    public static class PlayFabSettings
    {
        public static string TitleId;
    }

    public class PlayFabError
    {
        public string ApiEndpoint;
        public string ErrorMessage;

        public string GenerateErrorReport() => ApiEndpoint + ": " + ErrorMessage;
    }

    public static class PlayFabServer
    {
        // The setting: when true, every call fails as with no network.
        public static bool Unreachable;
        internal static readonly Dictionary<string, string> accounts = new Dictionary<string, string>();
        internal static readonly Dictionary<string, Dictionary<string, int>> statistics =
            new Dictionary<string, Dictionary<string, int>>();

        // The signed-in player's PlayFabId, null before sign-in.
        public static string PlayerId { get; internal set; }

        // The signed-in player's value of that statistic, null when none was sent.
        public static int? Statistic(string name) =>
            PlayerId != null && statistics[PlayerId].TryGetValue(name, out int value) ? value : null;

        public static void Reset()
        {
            Unreachable = false;
            accounts.Clear();
            statistics.Clear();
            PlayerId = null;
        }

        // Fails the call as the service would; true when it did.
        internal static bool Refuses(string call, bool needsSignIn, Action<PlayFabError> errorCallback)
        {
            string message = Unreachable ? "Cannot resolve destination host"
                : needsSignIn && PlayerId == null ? "Must be logged in to call this method" : null;
            if (message != null)
                Fail(call, message, errorCallback);
            return message != null;
        }

        internal static void Fail(string call, string message, Action<PlayFabError> errorCallback) =>
            errorCallback?.Invoke(new PlayFabError { ApiEndpoint = "/Client/" + call, ErrorMessage = message });
    }

    public static class PlayFabClientAPI
    {
        public static void LoginWithAndroidDeviceID(LoginWithAndroidDeviceIDRequest request,
            Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            const string call = "LoginWithAndroidDeviceID";
            if (PlayFabServer.Refuses(call, false, errorCallback))
                return;
            if (!PlayFabServer.accounts.TryGetValue(request.AndroidDeviceId, out string id))
            {
                if (request.CreateAccount != true)
                {
                    PlayFabServer.Fail(call, "User not found", errorCallback);
                    return;
                }
                id = Guid.NewGuid().ToString("N").Substring(0, 16).ToUpperInvariant();
                PlayFabServer.accounts[request.AndroidDeviceId] = id;
                PlayFabServer.statistics[id] = new Dictionary<string, int>();
            }
            PlayFabServer.PlayerId = id;
            resultCallback(new LoginResult { PlayFabId = id });
        }

        public static void GetPlayerProfile(GetPlayerProfileRequest request,
            Action<GetPlayerProfileResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (PlayFabServer.Refuses("GetPlayerProfile", true, errorCallback))
                return;
            var profile = new PlayerProfileModel();
            if (request.ProfileConstraints?.ShowLocations == true)
            {
                string country = Environment.GetEnvironmentVariable("PLAYFAB_COUNTRY");
                profile.Locations = new List<LocationModel>();
                if (!string.IsNullOrEmpty(country))
                    profile.Locations.Add(new LocationModel { CountryCode = country });
            }
            resultCallback(new GetPlayerProfileResult { PlayerProfile = profile });
        }

        public static void UpdatePlayerStatistics(UpdatePlayerStatisticsRequest request,
            Action<UpdatePlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (PlayFabServer.Refuses("UpdatePlayerStatistics", true, errorCallback))
                return;
            foreach (var update in request.Statistics)
                PlayFabServer.statistics[PlayFabServer.PlayerId][update.StatisticName] = update.Value;
            resultCallback(new UpdatePlayerStatisticsResult());
        }
    }
}

namespace PlayFab.ClientModels
{
    public class LoginWithAndroidDeviceIDRequest
    {
        public string AndroidDeviceId;
        public bool? CreateAccount;
    }

    public class LoginResult
    {
        public string PlayFabId;
    }

    public class GetPlayerProfileRequest
    {
        public string PlayFabId;
        public PlayerProfileViewConstraints ProfileConstraints;
    }

    public class PlayerProfileViewConstraints
    {
        public bool ShowLocations;
    }

    public class GetPlayerProfileResult
    {
        public PlayerProfileModel PlayerProfile;
    }

    public class PlayerProfileModel
    {
        public List<LocationModel> Locations;
    }

    public class LocationModel
    {
        public string CountryCode;
    }

    public class UpdatePlayerStatisticsRequest
    {
        public List<StatisticUpdate> Statistics;
    }

    public class StatisticUpdate
    {
        public string StatisticName;
        public int Value;
    }

    public class UpdatePlayerStatisticsResult
    {
    }
}
