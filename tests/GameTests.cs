/*
 * Drives the game's Menu, Game, Champions, Defeat and Campaign scenes through the Host test
 * harness, and checks the static game state after each step. Every test starts from
 * TestGame.Fresh(), directly or through Menu(), because PlayerData, TournamentData, SeqData and
 * Host.WwwMap are static and are shared across tests. The UI tests click scene paths through
 * Click, read labels through Text, and reload the save with SaveLoad.Load() to prove a result
 * reached disk. The last two tests call the tournament, match and star-goal logic directly, with
 * no clicks, so their outcomes can be forced and counted.
 */
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The scenes outside the campaign: Menu (tournament, team choice, settings), Game, Champions and Defeat.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Resolves a scene path to its GameObject and returns the text of its UI Text component, so
    /// asserts can compare labels as plain strings.
    /// </summary>
    static string Text(string path) { return Host.Find(path).GetComponent<Text>().text; }

    /// <summary>
    /// Clicks the paths in the given order and fails with the offending path if Host.Click reports
    /// no click. It then waits one second so that any scene load or coroutine the click started has
    /// run before the next path is looked up.
    /// </summary>
    static void Click(params string[] paths)
    {
        foreach (string p in paths) { Assert.True(Host.Click(p), p); Host.Wait(1f); }
    }

    /// <summary>Menu with a fresh save and the server settings in.</summary>
    static void Menu()
    {
        // The fresh state is saved before the scene starts, so the Menu loads this state rather
        // than an older save file.
        TestGame.Fresh();
        SaveLoad.Save();
        TestGame.Start("Menu");
    }

    static void PlayMyMatch(bool win)
    {
        // Picks WinMatch to force a win or Play for a played result, then leaves the result
        // screen. Where the game goes afterwards depends on the mode.
        Click(win ? "Game/Canvas/Setup/WinMatch" : "Game/Canvas/Setup/Play", "Game/Canvas/Setup/Finish", "Game/Canvas/Result/Continue");
    }

    [Fact]
    public void Job18_TeamUnlock_TooLittleCRGoesBack_EnoughCRBuys_CancelKeeps()
    {
        // A fresh save starts on India with no spare credits, so the 500 CR team below cannot be
        // bought.
        Menu();
        Assert.Equal("India", Text("Menu/Canvas/ChooseTeam/display/teamName"));
        Click("Menu/Canvas/ChangeTeam/Team4");
        Assert.Equal("500 CR", Text("Menu/Canvas/ChangeTeam/OverlayBuyTeam/overlayTeamCost"));
        Click("Menu/Canvas/ChangeTeam/OverlayBuyTeam/Buy");
        // A refused purchase shows the dialogue and leaves the chosen team unchanged.
        Assert.Equal("Not enough CR", Text("Menu/Superbar/dialogueBox/message"));
        Assert.Equal("India", Text("Menu/Canvas/ChooseTeam/display/teamName"));
        // 350 CR covers Team3, which costs 300 according to the arithmetic checked below.
        PlayerData.credits = 350;
        // Cancel on the overlay must not buy the team or switch to it.
        Click("Menu/Canvas/ChangeTeam/Team3", "Menu/Canvas/ChangeTeam/OverlayBuyTeam/Cancel");
        Assert.Equal("India", Text("Menu/Canvas/ChooseTeam/display/teamName"));
        Click("Menu/Canvas/ChangeTeam/Team3", "Menu/Canvas/ChangeTeam/OverlayBuyTeam/Buy");
        Assert.Equal("South Africa", Text("Menu/Canvas/ChooseTeam/display/teamName"));
        Assert.Contains(3, PlayerData.purchasedTeams);
        Assert.Equal(50 + 25, PlayerData.credits); // 350 - 300, then the first-purchase achievement
        // Next steps the display to the following team, so the bought team is no longer the one
        // shown.
        Click("Menu/Canvas/ChangeTeam/Next");
        Assert.Equal("England", Text("Menu/Canvas/ChooseTeam/display/teamName"));
    }

    [Fact]
    public void Job19_Tournament_AutoplaysOthers_KnockoutFinal_Champions()
    {
        // Server settings served: each later load uses them at once, before the tournament walk.
        TestGame.Fresh();
        // Writes a one-line settings file under DataPath/temp and maps the settings URL prefix
        // onto DataPath, so the web request is answered from this local file.
        Directory.CreateDirectory(Path.Combine(Host.DataPath, "temp"));
        File.WriteAllText(Path.Combine(Host.DataPath, "temp", "set.txt"), "version,3\n");
        Host.WwwMap = "http://settings.example/=" + Host.DataPath;
        SaveLoad.Save();
        TestGame.Start("Menu");
        // After the Overs click the match is set to 20 overs, which is checked below; Start then
        // builds the tournament and opens the first match.
        Click("Menu/Canvas/Overs", "Menu/Canvas/Start");
        Assert.Equal("Game", Host.SceneName);
        TournamentPool t = TournamentData.saveData.tournament;
        // The group stage is scheduled in full at once, while the knockout stage stays empty until
        // the group stage ends.
        Assert.Equal(6, t.groups[0].matches.Count);
        Assert.Empty(t.groups[1].matches);
        Assert.Equal(20, MatchData.match.overs);
        // Three wins by the player. After the first two the game returns to the Menu, where
        // Continue opens the next match; after the third it stays in the Menu until the Continue
        // below.
        for (int i = 0; i < 3; i++) { PlayMyMatch(true); if (i < 2) Click("Menu/Canvas/Continue"); }
        // All six group matches are complete, so the games between other teams were autoplayed
        // along the way.
        Assert.All(TournamentData.saveData.tournament.groups[0].matches, m => Assert.True(m.isMatchComplete));
        Click("Menu/Canvas/Continue");
        // The knockout stage now holds one match, the final, with India chasing.
        Assert.Single(TournamentData.saveData.tournament.groups[1].matches);
        Assert.Equal("India", MatchData.match.chasing.ToString());
        PlayMyMatch(true);
        Assert.Equal("Champions", Host.SceneName);
        Assert.Equal("Winner: India", Text("Champions/Canvas/Winner"));
        // The Champions scene lists the fielders, and the first name is coloured yellow.
        Assert.StartsWith("KOHLI", Host.Find("Champions/Fielders/Name1").GetComponent<TextMesh>().text);
        Assert.Equal(Color.yellow, Host.Find("Champions/Fielders/Name1").GetComponent<MeshRenderer>().material.color);
        // The scene gets 1.5 more before its Menu button is clicked.
        Host.Wait(1.5f);
        Click("Champions/Canvas/Menu");
        Assert.Equal("Menu", Host.SceneName);
        Assert.True(TournamentData.saveData.tournament.tournamentComplete);
        Assert.Equal("World T20 2016 complete", Text("Menu/Canvas/TournamentState/Complete"));
        Assert.False(Host.Find("Menu/Canvas/TournamentState/InProgress").activeSelf);
    }

    [Fact]
    public void Job19_Tournament_LosingRun_Defeat()
    {
        Menu();
        Click("Menu/Canvas/Start");
        // Loops until a loss ends the run. The game returns either to the Menu, whose Continue
        // button opens the next match, or to the Defeat scene. The assert at the top caps the run
        // at four matches.
        for (int i = 0; Host.SceneName != "Defeat"; i++)
        {
            Assert.Equal("Game", Host.SceneName);
            Assert.True(i < 4, "more matches than the tournament holds");
            PlayMyMatch(false);
            if (Host.SceneName == "Menu") Click("Menu/Canvas/Continue");
        }
        TournamentPool t = TournamentData.saveData.tournament;
        Assert.NotEqual("India", t.tournamentWinner.ToString());
        Assert.Equal("Winner: " + t.tournamentWinner, Text("Defeat/Canvas/Winner"));
        Host.Wait(1.5f);
        Click("Defeat/Canvas/Menu");
        Assert.True(TournamentData.saveData.tournament.tournamentComplete);
        // With the tournament complete, the Menu no longer offers Continue.
        Assert.False(Host.Find("Menu/Canvas/Continue").activeSelf);
    }

    [Fact]
    public void Job20_MatchSetup_LockedInTournament_FreeInCampaign_DebugPoolOnItsOwn()
    {
        // Started on its own: the scene's debug pool, overs and difficulty free.
        TestGame.Fresh();
        // Started directly, the Game scene uses its own debug pairing, and its overs can still be
        // changed.
        TestGame.Start("Game");
        Assert.Equal("India vs Australia", Text("Game/Canvas/Match/text"));
        Click("Game/Canvas/Setup/Overs", "Game/Canvas/Setup/Play", "Game/Canvas/Setup/Finish");
        // After a played match the title adds the winning side, which may be either team.
        Assert.Matches("^India vs Australia \\((India|Australia) won\\)$", Text("Game/Canvas/Match/text"));
        Assert.True(PlayerData.xpa.GetLastMatchCR() > 0);
        // Team data that comes in only after the scene has started: the set-up waits for it.
        TestGame.Fresh();
        // LoadScene is used here instead of TestGame.Start. Turning TeamsData off and back on
        // makes the team data arrive late, and the title shows the late data all the same.
        Host.LoadScene("Game");
        Host.Find("Game/TeamsData").SetActive(false);
        Host.Wait(0.2f);
        Host.Find("Game/TeamsData").SetActive(true);
        Host.Wait(0.2f);
        Assert.Equal("India vs Australia", Text("Game/Canvas/Match/text"));

        Menu();
        Click("Menu/Canvas/Difficulty", "Menu/Canvas/Start");
        Assert.Equal("Professional", Text("Game/Canvas/Setup/Difficulty/textDisplay"));
        // Inside a tournament the difficulty and the overs are locked: Host.Click returns false
        // for both.
        Assert.False(Host.Click("Game/Canvas/Setup/Difficulty"));
        Assert.False(Host.Click("Game/Canvas/Setup/Overs"));

        // A campaign match: overs fixed, the season's difficulty over the Menu's choice; a daily
        // challenge's (none of its own) free.
        new AS.Campaign(true, 49).StartMatch(74, 5, 50, "Amateur", 11, true);
        TestGame.Start("Game");
        Assert.Equal("Amateur", Text("Game/Canvas/Setup/Difficulty/textDisplay"));
        Assert.False(Host.Click("Game/Canvas/Setup/Difficulty"));
        // When the difficulty is null, the button is free, and one click shows Professional.
        new AS.Campaign(true, 49).StartMatch(74, 5, 50, null, 11, true);
        TestGame.Start("Game");
        Assert.Equal("Sydney Sharks vs Melbourne City", Text("Game/Canvas/Match/text"));
        Assert.Equal("5 Overs", Text("Game/Canvas/Setup/Overs/textDisplay"));
        Click("Game/Canvas/Setup/Difficulty");
        Assert.Equal("Professional", Text("Game/Canvas/Setup/Difficulty/textDisplay"));
        // Campaign matches swap the scoreboard material.
        Assert.Equal("Scoreboard_Campaign", Host.Find("Game/Scoreboard").GetComponent<MeshRenderer>().sharedMaterial.name);
        // A forced win returns to the Campaign scene and records the current match as won by the
        // chasing side.
        Click("Game/Canvas/Setup/WinMatch", "Game/Canvas/Setup/Finish", "Game/Canvas/Result/Continue");
        Assert.Equal("Campaign", Host.SceneName);
        Assert.True(TournamentData.saveData.GetCurrentMatch().isMatchComplete);
        Assert.Equal(Match.MatchOutcome.Chasing, TournamentData.saveData.GetCurrentMatch().outcome);
    }

    [Fact]
    public void Job21_26_AfterMatch_ScorecardXPListCRAndSave_Job17_RewardedVideo()
    {
        Menu();
        Click("Menu/Canvas/Start", "Game/Canvas/Setup/Play", "Game/Canvas/Setup/Finish");
        // All eleven batting rows of the scorecard are filled in.
        Assert.Equal(11, Enumerable.Range(1, 11).Count(i => Text("Game/Canvas/Result/Scorecard/Row" + i).Length > 0));
        // The total is shown as runs/wickets, for example 134/6.
        Assert.Matches(@"^\d+/\d+$", Text("Game/Canvas/Result/Scorecard/Total"));
        int cr = PlayerData.xpa.GetLastMatchCR();
        Assert.True(cr > 0);
        // Credits equal this match's CR exactly, so the fresh save contributes nothing extra.
        Assert.Equal(cr, PlayerData.credits);
        Assert.Equal("+" + cr + " CR", Text("Game/Canvas/Result/CREarned/lastMatchTotalXP"));
        Assert.Contains(Host.Find("Game/Canvas/Result/XPList").GetComponentsInChildren<Text>(), t => t.text == PlayerData.xpa.xp[0].reason); // the first entry; one more each 0.2 s
        // Reloading from disk shows the credits were saved together with the result.
        Assert.True(SaveLoad.Load());
        Assert.Equal(cr, PlayerData.credits);
        // The rewarded video adds a flat 25 CR on top of the saved total.
        Click("Game/Canvas/Result/WatchAd25");
        Assert.Equal(cr + 25, PlayerData.credits);
        Assert.Equal("25 CR", Text("Game/Canvas/Result/WatchAd25/rewardAmount"));
    }

    [Fact]
    public void Job22_PlayedMatchBatsThroughBatter_WorldT20BestOnLegend()
    {
        Menu();
        // Two Difficulty clicks, then a played tournament match.
        Click("Menu/Canvas/Difficulty", "Menu/Canvas/Difficulty", "Menu/Canvas/Start", "Game/Canvas/Setup/Play", "Game/Canvas/Setup/Finish");
        BattingStats bs = Host.Find("Game/Canvas/Result/Scorecard").GetComponent<ScorecardListBatting>().batting;
        int best = bs.batters.Max(b => b.GetScore());
        Assert.True(SaveLoad.Load());
        PlayerStats st = PlayerData.statistics;
        // With a fresh save, this one match sets every record: the overall fours equal this
        // scorecard's fours, and both highest scores equal its best batter.
        Assert.Equal((bs.batters.Sum(b => b.fours), best, best), (st.overallFours, st.highestScore, st.highestScore_WorldT202016));
        Assert.Contains(PlayerData.xpa.xp, x => x.reason == "Highest batter score");
    }

    [Fact]
    public void Job21_Scenario_StarGoalsCountedSequenceMovesOnSaved_Job24_DeleteScenario()
    {
        Menu();
        Click("Menu/Canvas/Start");
        // Winning one match leaves a tournament in progress, and the scenario has not been played
        // yet.
        PlayMyMatch(true); // a tournament in progress
        Assert.Equal("Chase Masters: new", Text("Menu/Canvas/Scenario/Stars"));
        Click("Menu/Canvas/Scenario");
        Assert.Equal("India vs Australia", Text("Game/Canvas/Match/text"));
        Assert.Equal("5 Overs", Text("Game/Canvas/Setup/Overs/textDisplay"));
        // Each of the three clicks must return false. Because of short-circuiting, the first click
        // that succeeds fails the assert.
        Assert.False(Host.Click("Game/Canvas/Setup/Overs") || Host.Click("Game/Canvas/Setup/Difficulty") || Host.Click("Game/Canvas/Setup/WinMatch"));
        Click("Game/Canvas/Setup/Play", "Game/Canvas/Setup/Finish");
        SequenceMatchesData seq = SeqData.sequence;
        Inning chase = seq.matches[0].match.inning;
        Assert.Equal(Match.MatchOutcome.Chasing, seq.matches[0].match.outcome);
        // The three goals are recomputed from the chase. The chase must reach at least 30 runs,
        // leave at least 6 of the 30 balls of 5 overs, and lose at most 2 wickets.
        bool[] goals = { chase.chasingStats.CalculateTotalScore() >= 30, 30 - chase.GetBallsBowled() >= 6, chase.chasingStats.wicketsFallen <= 2 };
        Assert.Equal(goals, seq.matches[0].goals.Select(g => g.isComplete));
        // Each completed goal earns one star.
        Assert.Equal(goals.Count(g => g), seq.starsEarned);
        Assert.Equal(1, seq.currentMatch);
        Click("Game/Canvas/Result/Continue");
        // Back in the Menu, the label shows the stars and the second match of two.
        Assert.Equal("Chase Masters: " + seq.starsEarned + " stars, match 2/2", Text("Menu/Canvas/Scenario/Stars"));
        Assert.True(SaveLoad.Load());
        Assert.Equal(seq.starsEarned, PlayerData.currentSequenceMatches.Single().starsEarned);
        // Deleting scenarios clears the saved sequences on disk, not only the sequences held in
        // memory.
        Click("Menu/Canvas/Settings/DeleteScenarios");
        Assert.True(SaveLoad.Load());
        Assert.Empty(PlayerData.currentSequenceMatches);
    }

    [Fact]
    public void Job17_AdModuloRules()
    {
        // Into the Menu from the campaign's home: the ads started there are the ones shown.
        TestGame.Fresh();
        // Picks the first team in the campaign and continues; Escape then returns to the Menu,
        // which uses the ad object the campaign started.
        TestGame.Start("Campaign");
        Click("Menus/Menu_ChooseTeam/cardsParent/btnSelectTeamPrototype(Clone)", "Menus/Menu_ChooseTeam/btnContinue");
        Host.PressKey(KeyCode.Escape);
        Host.Wait(1f);
        Assert.True(SCAdvertisement.Instance.isReady);
        // The promo folder is located relative to this source file through Source, and the padded
        // list is written into DataPath.
        string promo = Path.Combine(Path.GetDirectoryName(Source()), "..", "example", "CrossPromo"), list = Path.Combine(Host.DataPath, "list.txt");
        // Pads the shipped list with a line that has no comma and with blank lines, so that list
        // parsing meets both.
        File.WriteAllText(list, "no comma\n\n\n\n" + File.ReadAllText(Path.Combine(promo, "list.txt")) + "\n\n\n");
        // Two mappings separated by a semicolon: the exact list URL goes to the padded file, and
        // every other crosspromo URL goes to the folder.
        Host.WwwMap = "http://crosspromo.local/=" + promo + ";http://crosspromo.local/list.txt=" + list;
        Click("Menu/Canvas/Start");
        // Resets the static ad counters so the count starts from zero for this session.
        AdAfterFirstInning.timesFinishedFirstInning = 0;
        AdAfterFirstInning.adsInSession = 0;
        // An admodulo of 0 falls back to 2.
        int modulo = ServerSettings.GetIntOne("admodulo") == 0 ? 2 : ServerSettings.GetIntOne("admodulo");
        // The first click count at which an ad is expected is the lowest n that is a multiple of
        // the modulo and above ibfa. For example, with modulo 2 and ibfa 3, n is 4.
        int first = Enumerable.Range(1, 50).First(n => n % modulo == 0 && n > ServerSettings.GetInt("ibfa"));
        // No ad is shown before that count is reached, and each first-innings finish stays in the
        // Game scene.
        for (int n = 1; n <= first; n++)
        {
            Assert.Equal(0, AdAfterFirstInning.adsInSession);
            Click("Game/Canvas/Setup/FirstInnings");
            Assert.Equal("Game", Host.SceneName);
        }
        Assert.Equal(1, AdAfterFirstInning.adsInSession);
        // Once its timer has fired (the skip marker), the innings break only goes on.
        Host.Find("Game/Canvas/Setup/FirstInnings").GetComponent<AdAfterFirstInning>().waitTime = -1000f;
        // After first + 1 clicks the counter still reads first.
        Click("Game/Canvas/Setup/FirstInnings");
        Assert.Equal(first, AdAfterFirstInning.timesFinishedFirstInning);
        // Resets the post-game counter so one finished match raises it to exactly 1.
        WatchAdEarnCredit.matchesTriggerPostGame = 0;
        Click("Game/Canvas/Setup/Play", "Game/Canvas/Setup/Finish");
        Assert.Equal(1, WatchAdEarnCredit.matchesTriggerPostGame);
        // (1 + crosspromooff 1) % crosspromomod 2 == 0: an image of the shipped list, its link opened.
        Assert.Equal("http://crosspromo.local/blank.png", Host.Find("Game/Canvas/CrossPromo/image").GetComponent<RawImage>().texture.name);
        Click("Game/Canvas/CrossPromo");
        // Clicking the promo opens its store link, which Host records in its log.
        Assert.Contains(Host.Log, l => l.StartsWith("OpenURL: https://play.google.com/store/apps/details?id=com.example.promo"));
        // Clears the URL mapping so later tests fetch nothing from these folders.
        Host.WwwMap = "";
    }

    /// <summary>
    /// CallerFilePath fills in the path of this source file at compile time.
    /// </summary>
    static string Source([CallerFilePath] string path = "") { return path; }

    [Fact]
    public void Job24_Settings_ToggleCycleMuteEffectsAndDeletes()
    {
        Menu();
        // Clicks Bloom on, mutes, and clicks Quality twice, which reaches quality 2.
        Click("Menu/Canvas/Settings/Bloom", "Menu/Canvas/Settings/Mute", "Menu/Canvas/Settings/Quality", "Menu/Canvas/Settings/Quality");
        Assert.Equal(1, PlayerPrefs.GetInt("VFX_Bloom"));
        Assert.True(Host.Find("Menu/Canvas/Settings/Graphics/vfx_Bloom").GetComponent<Bloom>().enabled);
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("Quality: 2", Text("Menu/Canvas/Settings/Quality/Value"));
        Click("Menu/Canvas/Settings/Mute");
        // A second Mute click restores full volume.
        Assert.Equal(1f, AudioListener.volume);
        // A won tournament match leaves one tournament in progress.
        Click("Menu/Canvas/Start", "Game/Canvas/Setup/WinMatch", "Game/Canvas/Setup/Finish", "Game/Canvas/Result/Continue");
        Assert.Single(PlayerData.currentTournaments);
        // Deleting tournaments removes only the tournaments; the credits earned remain.
        Click("Menu/Canvas/Settings/DeleteTournaments");
        Assert.True(SaveLoad.Load());
        Assert.Empty(PlayerData.currentTournaments);
        Assert.True(PlayerData.credits > 0);
        // Restoring the save file resets the credits and the XP list as well.
        Click("Menu/Canvas/Settings/SaveFile/restoreFileButton");
        Assert.True(SaveLoad.Load());
        Assert.Equal(0, PlayerData.credits);
        Assert.Empty(PlayerData.xpa.xp);
    }

    [Fact]
    public void Job25_SignedInMenuShowsTheWorldT20BattersLeaderboard()
    {
        TestGame.Fresh();
        // A best of 45 runs off 30 balls, for cricketer 2 of team 1.
        PlayerData.statistics.highestScore_WorldT202016 = 45;
        PlayerData.statistics.highestScoreBalls_WorldT202016 = 30;
        PlayerData.statistics.highestScoreCricketer_WorldT202016 = 2;
        PlayerData.statistics.highestScoreTeam_WorldT202016 = 1;
        SaveLoad.Save();
        TestGame.Start("Menu");
        Assert.False(Host.Find("Menu/Canvas/WorldT20Leaderboard").activeSelf);
        // Signing in hides the button and fills the leaderboard.
        Click("Menu/Canvas/GoogleSignIn");
        Assert.False(Host.Find("Menu/Canvas/GoogleSignIn").activeSelf);
        string row = "Menu/Canvas/WorldT20Leaderboard/rowPrototype(Clone)/";
        // The strike rate is 45 / 30 × 100 = 150.00. The row shows the cricketer's last name and
        // team.
        Assert.Equal(("Kohli", "45 (30)", "S/R: 150.00", "India"), (Text(row + "lastname"), Text(row + "score"), Text(row + "strikerate"), Text(row + "teamChoose/teamName")));
    }

    [Fact]
    public void Job27_SmallBehaviours()
    {
        TestGame.Fresh();
        TestGame.Start("Menu");
        // Assert.Null with a string gives a readable failure message if the Campaign button is
        // shown.
        Assert.Null(Host.Find("Menu/Canvas/Campaign").activeSelf ? "shown without a campaign save" : null);
        // When sign-in fails, the button stays and the Google Play Games panel stays hidden.
        GooglePlayGames.PlayGamesPlatform.SignInFails = true;
        Click("Menu/Canvas/GoogleSignIn");
        Assert.True(Host.Find("Menu/Canvas/GoogleSignIn").activeSelf);
        Assert.False(Host.Find("Menu/Canvas/GooglePlayGames").activeSelf);
    }

    /// <summary>Ordered "chasing-defending" team IDs of a stage's matches.</summary>
    static string[] Sides(Group g) { return g.matches.Select(m => m.chasing.team.ID + "-" + m.defending.team.ID).ToArray(); }

    [Fact]
    public void TournamentRules_RoundRobinTwiceTopTwoByWinsCrossSemisFinalWinner()
    {
        // Builds a pool with two groups of three teams, where each pair meets twice, followed by
        // an empty Semi-Finals stage and an empty Final stage.
        TestGame.Fresh();
        TestGame.Start("Menu");
        TournamentPool pool = new TournamentPool { name = "Cup", myTeam = MasterList.GetTeam(1).info, matchesAgainstEachTeamInGroup = 2 };
        pool.groups.Add(new Group { name = "A", teamIDs = { 1, 2, 3 } });
        pool.groups.Add(new Group { name = "B", teamIDs = { 49, 50, 51 } });
        pool.groups.Add(new Group { name = "Semi-Finals" });
        pool.groups.Add(new Group { name = "Final" });
        TournamentSaveData s = TournamentData.saveData = new TournamentSaveData();
        // SetData schedules a separate copy: the pool passed in still has no matches, while
        // s.tournament holds them.
        s.SetData(pool);
        TournamentPool t = s.tournament;
        Assert.Empty(pool.groups[0].matches);
        Assert.Equal(1, s.GetMyTeam().team.ID);
        // The match teams cover both groups, 3 + 3 = 6.
        Assert.Equal(6, s.GetMatchTeams().Count);
        // Each ordered pair appears once, so three teams give 3 × 2 = 6 matches per group.
        foreach (Group g in t.groups.Take(2)) // each pair twice, each side chasing once
            Assert.Equal(g.teamIDs.SelectMany(a => g.teamIDs.Where(b => b != a).Select(b => a + "-" + b)).OrderBy(x => x), Sides(g).OrderBy(x => x));
        // Every match: the higher ID wins, so the tables run against the groups' order.
        void Play(int n)
        {
            // Each round: ProcessKnockoutStages returns true while a match is ready, the match is
            // not yet complete, and the higher ID is made the winner.
            for (int i = 0; i < n; i++)
            {
                Assert.True(s.ProcessKnockoutStages());
                Match m = s.GetCurrentMatch();
                Assert.False(m.isMatchComplete);
                m.outcome = m.chasing.team.ID > m.defending.team.ID ? Match.MatchOutcome.Chasing : Match.MatchOutcome.Defending;
                m.FinishMatch();
                s.MatchFinished();
            }
        }
        // Plays all 12 group matches; the pointer is left on group 1, match 5.
        Play(12);
        Assert.Equal((1, 5), (s.currentGroup, s.currentMatch));
        // Returning false, the call builds the semis across the groups. Team 3 topped A with 4
        // wins and team 2 came second with 2; team 51 topped B and team 50 came second. The
        // pairings are therefore A1 v B2 and B1 v A2.
        Assert.False(s.ProcessKnockoutStages());
        Assert.Equal(new[] { "3-50", "51-2" }, Sides(t.groups[2]));
        Assert.Equal((2, 0), (s.currentGroup, s.currentMatch));
        // 50 beats 3 and 51 beats 2, which sets up the final 50 v 51.
        Play(2);
        Assert.False(s.ProcessKnockoutStages());
        Assert.Equal(new[] { "50-51" }, Sides(t.groups[3]));
        // Team 51 wins the final, so it is recorded as the winner.
        Play(1);
        Assert.False(s.ProcessKnockoutStages());
        Assert.Equal(51, t.tournamentWinner.team.ID);
        // The tournament is not complete until the pointer returns to the player's last match. The
        // next call returns true and sets the completion flag.
        Assert.False(t.tournamentComplete);
        Assert.Equal((0, 4), (s.currentGroup, s.currentMatch)); // the player's last match
        Assert.True(s.ProcessKnockoutStages());
        Assert.True(t.tournamentComplete);
    }

    [Fact]
    public void MatchAndScenarioRules_AutoplayByRatingsWithChance_StarGoalsMoveTheSequence()
    {
        TestGame.Fresh();
        TestGame.Start("Menu");
        TournamentTeam india = new TournamentTeam(MasterList.GetTeam(1)), aus = new TournamentTeam(MasterList.GetTeam(2)), sharks = new TournamentTeam(MasterList.GetTeam(49));
        // Plays 40 autoplayed matches, switching which side chases each time, and counts a's wins.
        // Each match must report its outcome from the target and bowl between 1 and 60 balls.
        int Wins(TournamentTeam a, TournamentTeam b) => Enumerable.Range(0, 40).Count(i =>
        {
            Match m = i % 2 == 0 ? new Match { chasing = a, defending = b } : new Match { chasing = b, defending = a };
            m.AutoplayMatch();
            Assert.True(m.isMatchComplete);
            Assert.Equal(m.inning.chasingStats.CalculateTotalScore() >= m.inning.target, m.outcome == Match.MatchOutcome.Chasing);
            Assert.InRange(m.inning.GetBallsBowled(), 1, 60);
            return (m.outcome == Match.MatchOutcome.Chasing ? m.chasing : m.defending) == a;
        });
        // The win ranges show the result follows the ratings with an element of chance: India
        // nearly always beats team 49, but only sometimes beats Australia.
        Assert.InRange(Wins(india, sharks), 34, 40);
        Assert.InRange(Wins(india, aus), 10, 30);
        // A chase under way goes on after its target.
        Match part = new Match { chasing = india, defending = sharks, overs = 5 };
        // A target that is already set survives autoplay, so 400 runs off 5 overs goes to the
        // defending side.
        part.GetInning().target = 400;
        part.AutoplayMatch();
        Assert.Equal((400, Match.MatchOutcome.Defending), (part.inning.target, part.outcome));

        StarGoal wickets = new StarGoal { type = Condition.ConditionType.WicketsLost, targetValue = 2 };
        StarGoal runs = new StarGoal { type = Condition.ConditionType.ChaseTarget, targetValue = 30 };
        StarGoal balls = new StarGoal { type = Condition.ConditionType.BallsTaken, targetValue = 24 };
        StarGoal left = new StarGoal { type = Condition.ConditionType.BallsLeft, targetValue = 6 };
        SequenceMatchesData seq = new SequenceMatchesData { matches = { new StarredMatch { goals = { wickets, runs, balls } }, new StarredMatch { goals = { left } } } };
        // Every goal misses: 3 wickets exceeds 2, 29 runs is short of 30, and 25 balls exceeds 24.
        wickets.CheckGoalComplete(3); runs.CheckGoalComplete(29); balls.CheckGoalComplete(25);
        // With no stars, the sequence stays on match 0.
        seq.MatchFinished();
        Assert.Equal((0, 0), (seq.currentMatch, seq.starsEarned));
        // The later check with 5 wickets does not undo the goal already completed with 2.
        wickets.CheckGoalComplete(2); runs.CheckGoalComplete(31); balls.CheckGoalComplete(25); wickets.CheckGoalComplete(5);
        Assert.Equal(new[] { true, true, false }, seq.matches[0].goals.Select(g => g.isComplete));
        // Two stars move the sequence on to match 1.
        seq.MatchFinished();
        Assert.Equal((1, 2), (seq.currentMatch, seq.starsEarned));
        left.CheckGoalComplete(6);
        // The third star is added, and currentMatch stays at 1 on the last match.
        seq.MatchFinished();
        Assert.Equal((1, 3), (seq.currentMatch, seq.starsEarned));
    }
}
