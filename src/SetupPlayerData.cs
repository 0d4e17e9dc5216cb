/*
 * Loads the save on Awake. If loading fails, it shows a message, writes a new save and stops.
 * After a good load it starts downloading server settings; AfterServerSettingsLoad then saves,
 * optionally sets up PLAKC, disables its console and starts ads with keys taken from the server
 * settings. Update waits a number of frames and then tries a one-time reward for updating.
 */
using System;
using UnityEngine;

public class SetupPlayerData : MonoBehaviour
{
    public Superbar superbar;
    public PlakSetupData plakcSetup;
    public SCAdvertisement ads;

    /// <summary>
    /// A frame countdown; the reward check runs when it reaches 0.
    /// </summary>
    private int waitTime = 19;

    void Awake()
    {
        if (!SaveLoad.Load())
        {
            Debug.LogWarning("Save FAILED");

            if (superbar)
            {
                superbar.ShowDialogueBox("Couldn't load save file", "The save file seems to be incompatible with\nthis version of the game, or may be corrupted.\n\nA new save file has been created.", true);
            }

            // Writes the new save that the dialogue message announces.
            SaveLoad.Save();
            return;
        }
        ServerSettings s = new ServerSettings();
        // The download runs as a coroutine, so the lines below run before AfterServerSettingsLoad
        // does.
        StartCoroutine(s.DownloadSettings(AfterServerSettingsLoad));

        
                

        Debug.LogWarning("Found Save File! Loaded! " + PlayerData.currentTournaments.Count + " current tournaments");
        // Best scores are uploaded only when the player is signed in and team data has been
        // downloaded.
        if (PlayerData.signedInToGoogle)
        {
            if (DownloadTeamsData.hasDownloadedData)
            {
                GooglePlayGamesFunctions.UploadBestScores();
            }
        }
    }

    void AfterServerSettingsLoad()
    {
        SaveLoad.Save();

        // The setting is compared as the exact string "true".
        if (ServerSettings.Get(ServerSettings.PLAKC) == "true")
        {
            plakcSetup = new PlakSetupData();
            plakcSetup.Setup();
        }
        Debug.LogWarning("Load PLAKC: " + PlakSetupData.initPlakc);
        Plakc.Console.Disable();

        if (SCAdvertisement.isSupported)
        {
            Debug.Log("Initialize Ads");
            if (ads == null) ads = new SCAdvertisement();
            ads.Initialize(
                ServerSettings.Get(ServerSettings.FYBER), //FyberKey
                ServerSettings.Get(ServerSettings.SUPERSONIC),//SupersonicKey
                ServerSettings.Get(ServerSettings.ADMOB),//AdMobID
                ServerSettings.GetInt(ServerSettings.FLYMOB), //FormobileID
                PlayerData.__IS_DEBUG
                );
        }
        else
        {
            Debug.Log("Platform not supported");
        }

    }

    void Update()
    {
        // Starting at 19, the count reaches 0 on frame 20, when the reward check runs. On success
        // the count drops to -1, and no branch handles negative values, so the check stops.
        // Otherwise the count resets to 5 and the check retries five frames later.
        if (waitTime == 0)
        {
            if (UnlockCodeManager.hasDownloadedData && PlayerData.xpa.GetXP() > 0)
            {

                int credits = UnlockCodeManager.UnlockCode("THXS-4444-UPD3");

                // Credits are granted and saved only when a superbar is assigned and the code
                // returned more than 0.
                if (superbar && credits > 0)
                {
                    superbar.ShowDialogueBox("THANKS FOR UPDATING!", "HERE'S " + credits + " CR FOR STICKING WITH THE GAME!", false);
                    PlayerData.credits += credits;
                    SaveLoad.Save();
                }

                
                waitTime--;
            }
            else
            {
                waitTime = 5;
            }
        }
        else if (waitTime > 0)
        {
            waitTime--;
        }
    }
}
