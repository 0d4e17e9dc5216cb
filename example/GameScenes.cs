using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes outside the campaign: "Menu" (tournament set-up, team choice, settings), "Game" (the
/// match), "Champions" and "Defeat".
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// The tournament the Menu scene offers: the shipped International teams in one group, then a
    /// final of the top two.
    /// </summary>
    public const string TournamentName = "World T20 2016";

    /// <summary>
    /// The teams of a league folder, one Team object a file (in the order of their IDs).
    /// </summary>
    static League LoadLeague(string name, Transform parent)
    {
        League league = new League { name = name };
        string dir = Path.Combine(AppContext.BaseDirectory, "Data", "Teams", name);
        foreach (string f in Directory.GetFiles(dir, "*.txt").OrderBy(f => int.Parse(Path.GetFileName(f).Split('_')[0])))
        {
            Team t = Make<Team>(Path.GetFileNameWithoutExtension(f), parent);
            t.teamDataFile = new TextAsset(File.ReadAllText(f));
            league.teams.Add(t);
        }
        return league;
    }

    /// <summary>
    /// The team data and master list, kept across scenes: built once a run (both leagues); a list
    /// that is in already (the campaign's) is reused.
    /// </summary>
    static MasterTeamList TeamList(Transform parent)
    {
        MasterTeamList list = MasterList.masterList;
        if (!list)
        {
            list = Teams();
            Make<SetupMasterTeamList>("SetupMasterTeamList", parent).masterList = list;
            Make<TeamsData>("TeamsData", parent);
            list.gameObject.SetActive(true);
        }
        return list;
    }

    static Button Btn(string name, Transform parent, params UnityEngine.Events.UnityAction[] clicks)
    {
        Button b = Make<Button>(name, parent);
        b.gameObject.AddComponent<Image>();
        foreach (var a in clicks) b.onClick.AddListener(a);
        return b;
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text t = Make<Text>(name, parent);
        t.text = text;
        return t;
    }

    static OnClickGoScene GoScene(string name, Transform parent, string scene)
    {
        OnClickGoScene go = Make<OnClickGoScene>(name, parent);
        go.sceneName = scene;
        go.gameObject.AddComponent<Image>();
        go.gameObject.AddComponent<Button>().onClick.AddListener(go.Trigger);
        return go;
    }

    /// <summary>
    /// Shows the two sides of the match, and its result once played (the match itself is played
    /// elsewhere).
    /// </summary>
    public class MatchBoard : MonoBehaviour
    {
        public SetTeamsForMatch teams;
        public Text text;
        Match match;

        void Update()
        {
            match = MatchData.match ?? match;
            text.text = match != null && match.isMatchComplete ? match.ToString() : teams.chasing + " vs " + teams.defending;
        }
    }

    static void BuildGame()
    {
        string back = MatchData.match != null && MatchData.match.tournamentName == "Campaign" ? "Campaign" : "Menu";
        GameObject root = new GameObject("Game");
        root.SetActive(false);
        Transform r = root.transform;
        MasterTeamList list = TeamList(r);

        SetTeamsForMatch teams = Share(Make<SetTeamsForMatch>("Teams", r));
        teams.importPool = list.GetLeagueFromName("International").teams.ToList();
        if (MatchData.match == null)
        {
            // Started on its own (no tournament, scenario or campaign match): the debug set-up, the
            // tournament mode with an empty tournament (as the master list makes it) and a match of
            // the scene's own; setTeamsOurselves with both slots set, as in the Inspector, so the
            // pool's first two teams play.
            PlayerData.currentTournamentType = PlayerData.TournamentType.Tournament;
            TournamentData.saveData = TournamentData.saveData ?? new TournamentSaveData();
            MatchData.match = new Match();
            teams.setTeamsOurselves = true;
            teams.chasing = teams.defending = new TournamentTeam(teams.importPool[0]);
        }
        TournamentStub stub = Share(Make<TournamentStub>("Tournament", r));
        stub.pool.name = TournamentName;
        SetTeamsFromTournament fromTournament = Make<SetTeamsFromTournament>("SetTeamsFromTournament", r);
        fromTournament.stub = stub;

        MeshRenderer board = Make<MeshRenderer>("Scoreboard", r);
        SetScoreboardImage boardImage = board.gameObject.AddComponent<SetScoreboardImage>();
        boardImage.scoreboardMaterials = new[] {
            new ScoreboardMaterial { tournamentName = "Campaign", material = new Material { name = "Scoreboard_Campaign" } },
            new ScoreboardMaterial { tournamentName = TournamentName, material = new Material { name = "Scoreboard_WorldT20" } },
            new ScoreboardMaterial { tournamentName = string.Empty, material = new Material { name = "Scoreboard" } } };

        Transform canvas = new GameObject("Canvas").transform;
        canvas.SetParent(r);
        MatchBoard info = Make<MatchBoard>("Match", canvas);
        info.teams = teams;

        Transform setup = new GameObject("Setup").transform;
        setup.SetParent(canvas);
        SetMatchDifficulty difficulty = Make<SetMatchDifficulty>("Difficulty", setup);
        difficulty.starsDisplay = new Image[0];
        difficulty.gameObject.AddComponent<Image>();
        difficulty.gameObject.AddComponent<Button>().onClick.AddListener(difficulty.Toggle);
        SetMatchOvers overs = Make<SetMatchOvers>("Overs", setup);
        overs.gameObject.AddComponent<Image>();
        overs.gameObject.AddComponent<Button>().onClick.AddListener(overs.Toggle);

        // The innings break: the interstitial rules, then the match scene again for the chase.
        GameObject innings = GoScene("FirstInnings", setup, "Game").gameObject;
        innings.GetComponent<Button>().onClick.RemoveAllListeners();
        AdAfterFirstInning adInnings = innings.AddComponent<AdAfterFirstInning>();
        innings.GetComponent<Button>().onClick.AddListener(adInnings.Trigger);

        Transform result = new GameObject("Result").transform;
        result.gameObject.SetActive(false);
        result.SetParent(canvas);
        SaveMatchDataToTournament save = Make<SaveMatchDataToTournament>("SaveMatch", r);
        save.scorecard = Make<ScorecardListBatting>("Scorecard", result);
        save.scorecard.rows = Enumerable.Range(1, 11).Select(i => Label("Row" + i, save.scorecard.transform)).ToArray();
        save.scorecard.total = Label("Total", save.scorecard.transform);

        XPAchievementListDisplay xpList = Make<XPAchievementListDisplay>("XPList", result);
        xpList.templateText = Make<Image>("Entry", xpList.transform);
        Label("Reason", xpList.templateText.transform);
        Label("Amount", xpList.templateText.transform);
        xpList.showBothXPandCR = true;
        xpList.showAfterComplete = new GameObject[0];
        XPAchievementListDisplay crTotal = Make<XPAchievementListDisplay>("CREarned", result);
        crTotal.onlyTotalOfLastMatch = true;
        crTotal.getCRInstead = true;
        crTotal.prefix = "+";
        crTotal.showAfterComplete = new GameObject[0];

        WatchAdEarnCredit ad25 = Make<WatchAdEarnCredit>("WatchAd25", result);
        ad25.gameObject.AddComponent<Button>().onClick.AddListener(ad25.Trigger25);
        ad25.crValueText = null;
        ad25.noAdsLeft.transform.SetParent(result);
        ad25.rewardCompleteGameObject.transform.SetParent(result);
        ad25.rewardCompleteGameObject.name = "Reward25";
        ad25.rewardCompleteGameObject.SetActive(false);
        WatchAdEarnCredit adDouble = Make<WatchAdEarnCredit>("WatchAdDoubleCR", result);
        adDouble.gameObject.AddComponent<Button>().onClick.AddListener(adDouble.TriggerDoubleCR);
        adDouble.noAdsLeft.SetActive(false);
        adDouble.rewardCompleteGameObject.SetActive(false);
        ad25.noAdsLeft.SetActive(false);

        WatchCrossPromo promo = Make<WatchCrossPromo>("CrossPromo", canvas);
        promo.adsURL = "http://crosspromo.local/list.txt";
        promo.gameObject.AddComponent<Button>().onClick.AddListener(promo.GoToAd);
        GoScene("Continue", result, back);

        // The referee of the player's match: Play bats the chase through the batters' own methods with it.
        MatchReferee referee = Make<MatchReferee>("MatchReferee", r);

        // The match is played with the teams SetTeamsForMatch set up.
        Btn("Play", setup, () => { MatchData.match.chasing = teams.chasing; MatchData.match.defending = teams.defending; MatchData.match.AutoplayMatch(referee); });
        if (TournamentData.saveData.tournament != null) Btn("WinMatch", setup, fromTournament.WinMatch);
        Btn("Finish", setup, save.Trigger, () => { setup.gameObject.SetActive(false); result.gameObject.SetActive(true); },
            Make<WatchAdEarnCredit>("PostGameAd", r).TriggerPostGameAd, () => promo.Show());
        root.SetActive(true);
        promo.StartCoroutine(promo.DownloadAdsSettings(true));
    }

    /// <summary>
    /// Picks the saved tournament of the stub (once the save is loaded), or a new one, in the
    /// tournament mode: SetTeamsFromTournament expects it in TournamentData.saveData, and no script
    /// of the game loads it from PlayerData.currentTournaments.
    /// </summary>
    public class TournamentSelect : MonoBehaviour
    {
        public TournamentStub stub;

        void Awake()
        {
            PlayerData.currentTournamentType = PlayerData.TournamentType.Tournament;
            TournamentData.saveData = PlayerData.currentTournaments.Find(t => t.tournament.name == stub.pool.name) ?? new TournamentSaveData();
        }
    }

    /// <summary>
    /// The scenario the Menu scene offers: two chases with their star goals (India's opener is
    /// cricketer 2).
    /// </summary>
    public const string ScenarioName = "Chase Masters";

    static SequenceMatchesData Scenario()
    {
        return new SequenceMatchesData { name = ScenarioName, matches = {
            Chase(2, 5, 30, new StarGoal { type = Condition.ConditionType.ChaseTarget, targetValue = 30 },
                new StarGoal { type = Condition.ConditionType.BallsLeft, targetValue = 6 },
                new StarGoal { type = Condition.ConditionType.WicketsLost, targetValue = 2 }),
            Chase(4, 10, 80, new StarGoal { type = Condition.ConditionType.ChaseTarget, targetValue = 80 },
                new StarGoal { type = Condition.ConditionType.PlayerScore, targetValue = 30, secondaryValue = 2 },
                new StarGoal { type = Condition.ConditionType.BallsTaken, targetValue = 48 }) } };
    }

    /// <summary>
    /// India chasing a target against the team with that ID, overs and difficulty fixed.
    /// </summary>
    static StarredMatch Chase(int against, int overs, int target, params StarGoal[] goals)
    {
        Match m = new Match { chasing = new TournamentTeam(MasterList.GetTeam(1)), defending = new TournamentTeam(MasterList.GetTeam(against)),
            tournamentName = ScenarioName, overs = overs, oversUnchangeable = true, setDifficultyUnchangeable = true };
        m.GetInning().target = target;
        return new StarredMatch { match = m, goals = goals.ToList() };
    }

    static bool Locked(int id)
    {
        return MasterList.GetTeam(id).info.cost > 0 && !PlayerData.purchasedTeams.Contains(id) && !PlayerData.unlockedTeams.Contains(id);
    }

    static Superbar Dialog(Superbar bar)
    {
        Into(bar.dialogueBox.transform, bar.heading, bar.message);
        Btn("Close", bar.dialogueBox.transform, bar.CloseDialogueBox);
        bar.dialogueBox.SetActive(false);
        return bar;
    }

    static void Setting(Transform parent, string name, string key, Action apply = null, int[] options = null)
    {
        Text label = null;
        Action show = () => label.text = name + ": " + (options == null ? (SettingsOptions.IsSettingActive(key) ? "ON" : "OFF") : SettingsOptions.GetSettingValue(key, options[0]).ToString());
        label = Label("Value", Btn(name, parent, () =>
        {
            if (options == null) SettingsOptions.ToggleSettingValue(key);
            else SettingsOptions.ToggleSettingValue(key, options);
            if (apply != null) apply();
            show();
        }).transform);
        show();
    }

    static void BuildMenu()
    {
        GameObject root = new GameObject("Menu");
        root.SetActive(false);
        Transform r = root.transform;
        // The ad object kept across scenes (the campaign's own goes with its scene).
        SCAdvertisement ads = SCAdvertisement.Instance;
        if (!ads)
        {
            ads = Make<SCAdvertisement>("Ads");
            UnityEngine.Object.DontDestroyOnLoad(ads.gameObject);
            ads.gameObject.SetActive(true);
        }
        Share(ads);
        SetupPlayerData data = Make<SetupPlayerData>("PlayerData", r);
        data.superbar = Dialog(Share(Make<Superbar>("Superbar", r)));
        MasterTeamList list = TeamList(r);
        Make<UnityAnalyticsIntegration>("Analytics", r);
        GameObject mute = Make<SetMute>("Mute", r).gameObject;

        TournamentStub stub = Share(Make<TournamentStub>("Tournament", r));
        stub.pool = new TournamentPool { name = TournamentName, qualifiersFromGroup = 2, chooseTeamsFromNextMatchOnly = true };
        stub.pool.groups.Add(new Group { name = "Group A", teamIDs = { 1, 2, 3, 4 } });
        stub.pool.groups.Add(new Group { name = "Final" });
        Make<TournamentSelect>("TournamentSelect", r).stub = stub;
        SetTeamsFromTournament fromTournament = Make<SetTeamsFromTournament>("SetTeamsFromTournament", r);
        fromTournament.stub = stub;

        Transform canvas = new GameObject("Canvas").transform;
        canvas.SetParent(r);
        Share<SetTeamsForMatch>(null);
        ChoosePlayerTeam choose = Share(Make<ChoosePlayerTeam>("ChooseTeam", canvas));
        choose.stub = stub;
        SetTeamsChange change = Make<SetTeamsChange>("ChangeTeam", canvas);
        change.choosePlayerTeam = choose;
        Into(change.OverlayBuyTeam.transform, change.overlayTeamCost, change.overlayTeamHeading, change.overlayTeamImage, change.overlayPlayerCash);
        Btn("Buy", change.OverlayBuyTeam.transform, change.CompleteUnlockTeam);
        Btn("Cancel", change.OverlayBuyTeam.transform, change.CancelUnlockTeam);
        change.OverlayBuyTeam.SetActive(false);
        Btn("Next", change.transform, change.Trigger);
        foreach (Team t in list.GetLeagueFromName("International").teams)
        {
            int id = int.Parse(t.name.Split('_')[0]);
            Label("Name", Btn("Team" + id, change.transform, () => { if (Locked(id)) change.TryUnlockTeam(id); else change.SetChosenTeam(id); }).transform, t.name.Split('_')[1]);
        }

        SetTournamentDifficulty difficulty = Make<SetTournamentDifficulty>("Difficulty", canvas);
        difficulty.tournamentSetup = choose;
        difficulty.starsDisplay = new Image[0];
        difficulty.gameObject.AddComponent<Button>().onClick.AddListener(difficulty.Toggle);
        SetTournamentOvers overs = Make<SetTournamentOvers>("Overs", canvas);
        overs.tournamentSetup = choose;
        overs.gameObject.AddComponent<Button>().onClick.AddListener(overs.Toggle);
        Btn("Start", canvas, fromTournament.Trigger, () => UnityEngine.SceneManagement.SceneManager.LoadScene("Game"));
        GameObject resume = Btn("Continue", canvas, () => UnityEngine.SceneManagement.SceneManager.LoadScene("Game")).gameObject;
        // A scenario: the saved one of that name or a new one, its current match set by SetTeamsForMatch.
        SetTeamsForMatch scenarioTeams = Make<SetTeamsForMatch>("ScenarioTeams", r);
        scenarioTeams.enabled = false; // only its Trigger is used here
        Button scenario = Btn("Scenario", canvas, () =>
        {
            SeqData.sequence = PlayerData.currentSequenceMatches.Find(s => s.name == ScenarioName);
            if (SeqData.sequence == null) PlayerData.currentSequenceMatches.Add(SeqData.sequence = Scenario());
            // A match played before (lost, or the last one) starts over; its goals stay.
            if (SeqData.sequence.LastPlayedMatch().isMatchComplete) SeqData.sequence.GetCurrentMatch().match = Scenario().matches[SeqData.sequence.currentMatch].match;
            PlayerData.currentTournamentType = PlayerData.TournamentType.Sequence;
            TournamentData.saveData = new TournamentSaveData(); // no tournament match in the Game scene
        }, scenarioTeams.Trigger, () => UnityEngine.SceneManagement.SceneManager.LoadScene("Game"));
        Make<ShowHideGooglePlayGames>("GooglePlayGames", canvas);
        GoScene("Campaign", canvas, "Campaign").gameObject.AddComponent<HideIfDorvoniasNotPlayed>();

        // Google Play: the sign-in button while signed out; once signed in, the World T20 2016 batters leaderboard.
        Btn("GoogleSignIn", canvas, GooglePlayGamesFunctions.SignIn).gameObject.AddComponent<ShowHideGooglePlayGames>().showIfNotSignedIn = true;
        UI_WorldT20Leaderboard leaderboard = Make<UI_WorldT20Leaderboard>("WorldT20Leaderboard", canvas);
        leaderboard.gameObject.AddComponent<ShowHideGooglePlayGames>();
        Label("Heading", leaderboard.transform, TournamentName + " batters");
        leaderboard.rowPrototype.teamChoose.team = null;
        leaderboard.rowPrototype.gameObject.SetActive(false);

        Transform settings = new GameObject("Settings").transform;
        settings.SetParent(canvas);
        SettingsGraphics graphics = Make<SettingsGraphics>("Graphics", settings);
        Setting(settings, "Bloom", "VFX_Bloom", graphics.ToggleVFX_Bloom);
        Setting(settings, "AA", "VFX_AA", graphics.ToggleVFX_AA);
        Setting(settings, "ColorCorrection", "VFX_ColorCorrection", graphics.ToggleVFX_ColorCorrection);
        Setting(settings, "ContrastEnhance", "VFX_ContrastEnhance", graphics.ToggleVFX_ContrastEnhance);
        Setting(settings, "Mute", "muteAll", () => mute.AddComponent<SetMute>());
        Setting(settings, "Quality", "quality", null, new[] { 0, 1, 2 });
        Btn("DeleteTournaments", settings, SettingsOptions.sDeleteAllTournaments);
        Btn("DeleteScenarios", settings, () => SettingsOptions.sDeleteSequence(ScenarioName));
        SaveFileDataBox box = Make<SaveFileDataBox>("SaveFile", settings);
        box.restoreFileButton.onClick.AddListener(SettingsOptions.sDeleteSaveData);
        box.restoreFileButton.gameObject.SetActive(false);

        // The tournament's state: complete after a finished one (this scene marks it so).
        GameObject state = new GameObject("TournamentState");
        state.transform.SetParent(canvas);
        state.SetActive(false);
        ShowHideWorldChampionsFinished finished = Make<ShowHideWorldChampionsFinished>("Finished", state.transform);
        finished.hide = new[] { Label("InProgress", state.transform, TournamentName + " in progress").gameObject };
        finished.show = new[] { Label("Complete", state.transform, TournamentName + " complete").gameObject };
        finished.show[0].SetActive(false);
        root.SetActive(true);

        // Once the save is in (Awake) and the tournament caught up: Continue, the tournament's state, the
        // scenario's stars, the save file.
        Host.Post(() =>
        {
            state.SetActive(TournamentData.saveData.tournament != null);
            resume.SetActive(TournamentData.saveData.hasSetData && !TournamentData.saveData.tournament.tournamentComplete);
            SequenceMatchesData saved = PlayerData.currentSequenceMatches.Find(s => s.name == ScenarioName);
            Label("Stars", scenario.transform, ScenarioName + ": " + (saved == null ? "new" : saved.starsEarned + " stars, match " + (saved.currentMatch + 1) + "/" + saved.matches.Count));
            box.Set("SAVE FILE", PlayerData.xpa.GetXP() + " XP, " + PlayerData.credits + " CR");
        });
    }

    /// <summary>
    /// The end of a tournament: the winner's kit on the fielders, the finished state and a way back.
    /// </summary>
    static void BuildEnd(string name)
    {
        GameObject root = new GameObject(name);
        root.SetActive(false);
        Transform r = root.transform;
        MasterTeamList list = TeamList(r);
        PickClosestFielder fielders = Make<PickClosestFielder>("Fielders", r);
        fielders.fielderKits = Enumerable.Range(1, 3).Select(i => (Renderer)Make<MeshRenderer>("Kit" + i, fielders.transform)).ToArray();
        fielders.kitNames = Enumerable.Range(1, 3).Select(i => Make<TextMesh>("Name" + i, fielders.transform)).ToArray();
        Make<SetFielderKitsFromWinner>("Kits", r).captain = fielders;
        // The kit names are 3D text with their renderer, coloured by SetTextColour.
        foreach (TextMesh kitName in fielders.kitNames)
        {
            kitName.gameObject.AddComponent<MeshRenderer>().material = new Material { name = "KitNameFont" };
            kitName.gameObject.AddComponent<SetTextColour>().textColour = Color.yellow;
        }
        Transform canvas = new GameObject("Canvas").transform;
        canvas.SetParent(r);
        Text title = Label("Title", canvas, name == "Champions" ? "WORLD CHAMPIONS!" : "KNOCKED OUT");
        title.gameObject.AddComponent<ScaleFrom>();
        Text winner = Label("Winner", canvas, "Winner: " + TournamentData.saveData.tournament.tournamentWinner);
        winner.gameObject.AddComponent<A_ObjectSlideIntoPosition>();
        GameObject menu = GoScene("Menu", canvas, "Menu").gameObject;
        ShowAfterSeconds later = Make<ShowAfterSeconds>("ShowMenu", canvas);
        later.waitTime = 2f;
        later.objects = new[] { menu };
        root.SetActive(true);
        winner.GetComponent<A_ObjectSlideIntoPosition>().Set(Vector3.zero);
    }

    static void BuildChampions() { BuildEnd("Champions"); }

    static void BuildDefeat() { BuildEnd("Defeat"); }
}
