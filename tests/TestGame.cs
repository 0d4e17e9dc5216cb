using System.IO;
using System.Reflection;
using AS;
using PlayFab;
using UnityEngine;

/// <summary>
/// Starts each test on a new game: one save folder for the run (the global save path is worked out
/// once), emptied, and the engine, the server and the game's statics as at a first start.
/// </summary>
public static class TestGame
{
    static TestGame()
    {
        Host.DataPath = Path.Combine(Path.GetTempPath(), "cricket-tests-" + System.Environment.ProcessId);
        Scenes.Register();
    }

    /// <summary>
    /// A first start: nothing saved, nothing loaded, server and ads reachable.
    /// </summary>
    public static void Fresh()
    {
        Host.Reset();
        if (Directory.Exists(Host.DataPath)) Directory.Delete(Host.DataPath, true);
        Directory.CreateDirectory(Host.DataPath);
        Host.Reset(); // PlayerPrefs again, from the empty folder
        Host.Seed(1);
        Host.WwwMap = "";
        PlayFabServer.Reset();
        PlayFabServer.Offline = false;
        Supersonic.NoVideoAvailable = false;
        GooglePlayGames.PlayGamesPlatform.Reset();
        PlayerData.signedInToGoogle = false;
        typeof(PlayFabController).GetField("isAuthenticated", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        CC.career = null;
        Campaign.currentMatch = null;
        Campaign.finishedSeason = false;
        Campaign.setTeams = false;
        DailyChallengeSystem.currentMatch = null;
        MasterList.teamDatabase = null;
        SetupMasterTeamList.isSetup = false;
        TournamentData.saveData = null;
        MatchData.match = null;
        PlayerData.SetupNewPlayerSave();
        ((System.Collections.IDictionary)typeof(Scenes).GetField("shared", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        // Static events keep the handlers of the last test's menus (Menu_Home subscribes on each focus).
        foreach (var t in typeof(CC).Assembly.GetTypes())
            foreach (var e in t.GetEvents(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
                t.GetField(e.Name, BindingFlags.NonPublic | BindingFlags.Static)?.SetValue(null, null);
    }

    /// <summary>
    /// Starts a scene as the host does and runs a second of frames.
    /// </summary>
    public static void Start(string scene)
    {
        Host.LoadScene(scene);
        Host.Wait(1f);
    }
}
