// Stand-in for the PlayFab client SDK; not the real service: each call is answered by the in-process game server (PlayFabServer) on a later frame.
using System;
using System.Collections.Generic;
using PlayFab.ClientModels;
using UnityEngine;

namespace PlayFab
{
    /// <summary>The client calls the game makes. Callbacks arrive at the start of the next frame, never inside the call.</summary>
    public static class PlayFabClientAPI
    {
        public static bool IsClientLoggedIn() { return PlayFabServer.session != null; }

        public static void LoginWithAndroidDeviceID(LoginWithAndroidDeviceIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Send(() => PlayFabServer.Login(request), resultCallback, errorCallback, false);
        }

        public static void GetTitleData(GetTitleDataRequest request, Action<GetTitleDataResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Send(PlayFabServer.GetTitleData, resultCallback, errorCallback);
        }

        public static void GetCatalogItems(GetCatalogItemsRequest request, Action<GetCatalogItemsResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Send(PlayFabServer.GetCatalog, resultCallback, errorCallback);
        }

        public static void GetStoreItems(GetStoreItemsRequest request, Action<GetStoreItemsResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Send(() => PlayFabServer.GetStore(request), resultCallback, errorCallback);
        }

        public static void GetUserInventory(GetUserInventoryRequest request, Action<GetUserInventoryResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Send(PlayFabServer.GetInventory, resultCallback, errorCallback);
        }

        public static void PurchaseItem(PurchaseItemRequest request, Action<PurchaseItemResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Send(() => PlayFabServer.Purchase(request), resultCallback, errorCallback);
        }

        public static void ExecuteCloudScript(ExecuteCloudScriptRequest request, Action<ExecuteCloudScriptResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Send(() => PlayFabServer.ExecuteCloudScript(request), resultCallback, errorCallback);
        }

        public static void WritePlayerEvent(WriteClientPlayerEventRequest request, Action<WriteEventResponse> resultCallback, Action<PlayFabError> errorCallback)
        {
            // The event's name, body and timestamp are dropped and nothing is recorded; the call
            // only answers with an empty response. The real PlayFab call writes the event to the
            // player's PlayStream.
            Send(() => new WriteEventResponse(), resultCallback, errorCallback);
        }

        /// <summary>The server handles the request now; the answer (result or error) is posted to the next frame.</summary>
        static void Send<T>(Func<T> handle, Action<T> resultCallback, Action<PlayFabError> errorCallback, bool needsLogin = true)
        {
            T result = default(T);
            PlayFabError error = null;
            if (PlayFabServer.Offline)
                error = new PlayFabError { HttpCode = 0, Error = PlayFabErrorCode.ConnectionError, ErrorMessage = "Cannot connect to the server" };
            else if (needsLogin && !IsClientLoggedIn())
                error = new PlayFabError { HttpCode = 401, Error = PlayFabErrorCode.NotAuthenticated, ErrorMessage = "Must be logged in to call this method" };
            else
                try { result = handle(); } catch (PlayFabServer.Refused r) { error = r.error; }

            Host.Post(() => { if (error != null) errorCallback(error); else resultCallback(result); });
        }
    }

    public static class PlayFabSettings
    {
        public static string TitleId;

        /// <summary>The device id the player's account is keyed by.</summary>
        public static string DeviceUniqueIdentifier { get { return SystemInfo.deviceUniqueIdentifier; } }
    }

    public class PlayFabError
    {
        public int HttpCode;
        public PlayFabErrorCode Error;
        public string ErrorMessage;
        public Dictionary<string, List<string>> ErrorDetails;
    }

    /// <summary>The error codes the stand-in returns.</summary>
    public enum PlayFabErrorCode
    {
        Success, Unknown, ConnectionError, AccountNotFound, NotAuthenticated,
        ItemNotFound, StoreNotFound, WrongPrice, InsufficientFunds
    }
}

namespace PlayFab.Json
{
    public static class JsonWrapper
    {
        public static T DeserializeObject<T>(string json) { return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json); }
    }
}
