/*
 * Tests the player model against in-memory game state: the binary player save and its recovery,
 * downloaded server settings, batting records, achievements, encrypted career files, squads, the
 * roster filters and team overalls. Each test calls Fresh first, which resets the game, clears the
 * server settings and puts a Legend match in MatchData.match with a new referee. That shared
 * referee, the static PlayerData and PlayGamesPlatform's recorded reports carry state from one
 * step to the next. The Host fakes, meaning frames, waits, the log and WwwMap, stand in for the
 * engine, the web and the clock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using AS;
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>
/// The player's data: the binary save, server settings, batting, achievements, the encrypted JSON
/// saves, and the squad, roster and team rules the campaign rests on.
/// </summary>
public class ModelTests
{
    /// <summary>
    /// Holds the referee made by Fresh; batting tests pass it to ScoreRuns and Out and then read
    /// its celebration flags.
    /// </summary>
    static MatchReferee referee;

    /// <summary>A fresh game with no stored server settings and a match to bat in.</summary>
    static void Fresh(string tournament = "")
    {
        TestGame.Fresh();
        ServerSettings.settings = new Dictionary<string, string>();
        // A named tournament lets batting feed that tournament's own bests and leaderboard, and
        // Legend difficulty ends up in the reported score metadata.
        MatchData.match = new Match { tournamentName = tournament, difficulty = Match.DifficultyMode.Legend };
        referee = new GameObject("Referee").AddComponent<MatchReferee>();
    }

    /// <summary>
    /// Builds a batter for team ID 1 from the cricketer at the given index, with no team file
    /// needed.
    /// </summary>
    static Batter NewBatter(int index)
    {
        return new Batter(new TeamInfo { ID = 1 }, DownloadTeamsData.MakeCricketer(index));
    }

    /// <summary>Runs a settings download on a behaviour for a few frames; true once it called back.</summary>
    static bool Download()
    {
        bool done = false;
        // A MatchReferee serves only as the behaviour that runs the coroutine; 0.2 seconds of
        // waiting gives the download its frames to call back.
        new GameObject("Runner").AddComponent<MatchReferee>().StartCoroutine(new ServerSettings().DownloadSettings(() => done = true));
        Host.Wait(0.2f);
        return done;
    }

    static double Completion(string id)
    {
        // Reads the stored 0 to 1 completion of one achievement, found by its Play Games id.
        return PlayerData.ach.achievements.Find(a => a.GPGID == id).completion;
    }

    // Job 15
    [Fact]
    public void PlayerSave_RoundTripsAndABrokenFileGivesANewSaveWithTheDialog()
    {
        Fresh();
        // Sets one field in each section of the save, so the round trip below checks every
        // section.
        PlayerData.credits = 340;
        PlayerData.unlockedTeams.Add(4);
        PlayerData.statistics.overallRuns = 1234;
        PlayerData.xpa.xp.Add(new XPAccumulate(30, "Win", "m1", 15));
        PlayerData.codesUsed_new.Add("CODE");
        PlayerData.squadVersion = 2;
        PlayerData.squadData = "squad";
        ServerSettings.settings["adv"] = "false";
        SaveLoad.Save();
        // Clears memory before loading, so each value asserted below can only have come from the
        // file.
        PlayerData.SetupNewPlayerSave();
        ServerSettings.settings = new Dictionary<string, string>();

        Assert.True(SaveLoad.Load());
        Assert.Equal(340, PlayerData.credits);
        Assert.Equal(new List<int> { 4 }, PlayerData.unlockedTeams);
        Assert.Equal(1234, PlayerData.statistics.overallRuns);
        Assert.Equal(30, PlayerData.xpa.GetXP());
        Assert.Equal("CODE", PlayerData.codesUsed_new.Single());
        Assert.Equal((2, "squad"), (PlayerData.squadVersion, PlayerData.squadData));
        Assert.Equal("false", ServerSettings.Get("adv"));

        // A broken file: kept aside, a new save written, and the dialog shown.
        File.WriteAllText(SaveLoad.filePath, "not a save file at all");
        // Activating the setup scene loads the save, so a broken file is caught here and not by a
        // direct Load call.
        SetupPlayerData setup = Scenes.Make<SetupPlayerData>("Setup");
        setup.gameObject.SetActive(true);
        Assert.True(setup.superbar.dialogueBox.activeSelf);
        Assert.Equal("Couldn't load save file", setup.superbar.heading.text);
        Assert.Equal(0, PlayerData.credits);
        // The broken file is kept under a SCHDsavefile_BROKEN_ name and a fresh save replaces it,
        // which is why the next Load succeeds and still reads 0 credits.
        Assert.Single(Directory.GetFiles(Host.DataPath, "SCHDsavefile_BROKEN_*"));
        Assert.True(SaveLoad.Load());
        Assert.Equal(0, PlayerData.credits);
    }

    [Fact]
    public void PlayerSave_StartLoadsItThenSettingsAdsAndAServedCodeOnce()
    {
        Fresh();
        PlayerData.credits = 20;
        PlayerData.xpa.xp.Add(new XPAccumulate(10, "Win", "m1", 5));
        SaveLoad.Save();
        PlayerData.SetupNewPlayerSave();
        string file = Path.Combine(Host.DataPath, "set.txt");
        File.WriteAllText(file, "version,3\nfmo,77\n");
        Host.WwwMap = new ServerSettings().settingsURL + "=" + file;
        // The stored download time is set twelve hours from now, modulo 1440 minutes, so the last
        // download looks long past and the settings are fetched at once.
        PlayerPrefs.SetInt("ServerSettingDownloadTime", ((int)DateTime.UtcNow.TimeOfDay.TotalMinutes + 720) % 1440);
        // The served code adds 50 credits; with the saved 20, the reload below expects 70.
        UnlockCodeManager.codes.Add(new UnlockCode { code = "THXS-4444-UPD3", credits = 50 });
        try
        {
            SetupPlayerData setup = Scenes.Make<SetupPlayerData>("Setup");
            setup.gameObject.SetActive(true);
            Host.Wait(2f);
            Assert.Equal("THANKS FOR UPDATING!", setup.superbar.heading.text);
            Assert.Contains(Host.Log, l => l.Contains("Started Supersonic"));
            // Clears memory and reloads, which shows that the credits granted by the code and the
            // downloaded fmo value were written to the save.
            PlayerData.SetupNewPlayerSave();
            ServerSettings.settings = new Dictionary<string, string>();
            Assert.True(SaveLoad.Load());
            Host.Wait(2f);
            Assert.Equal((70, "77"), (PlayerData.credits, ServerSettings.Get("fmo")));
        }
        finally
        {
            // Resets the static code list and web map even if an assert fails, so later tests see
            // no served code or settings file.
            UnlockCodeManager.codes.Clear();
            Host.WwwMap = "";
        }
    }

    [Fact]
    public void PlayerSave_AnOldVersionLoadsItsSectionsAndStartsTheRest()
    {
        Fresh();
        PlayerData.statistics.overallRuns = 500;
        // Writes an old-format file by hand: version 2, then credits, ads disabled, unlocked
        // teams, tournaments and statistics, each serialized in turn.
        BinaryFormatter bf = new BinaryFormatter();
        using (FileStream f = File.Create(SaveLoad.filePath))
        {
            bf.Serialize(f, 2);
            bf.Serialize(f, 75);
            bf.Serialize(f, true);
            bf.Serialize(f, new List<int> { 3, 5 });
            bf.Serialize(f, new List<TournamentSaveData>());
            // Statistics in the file read 5000 runs against 500 in memory, so the assert below
            // shows which one won.
            bf.Serialize(f, new PlayerStats { overallRuns = 5000 });
        }
        // XP is absent from a version 2 file, so this XP should be reset to 0 by the load.
        PlayerData.xpa.xp.Add(new XPAccumulate(10, "x", "m", 0));
        PlayGamesPlatform.ReportedProgress.Clear();

        Assert.True(SaveLoad.Load());
        Assert.Equal(75, PlayerData.credits);
        Assert.True(PlayerData.hasDisabledAds);
        Assert.Equal(new List<int> { 3, 5 }, PlayerData.unlockedTeams);
        Assert.Equal(5000, PlayerData.statistics.overallRuns);
        Assert.Equal(0, PlayerData.xpa.GetXP());
        Assert.Empty(PlayerData.trophies);
        // 5000 runs gives half of Runmaker here, and 2500 gives a quarter in the achievements
        // test, so the goal works out to 10000 runs; the report below carries it as 50.
        Assert.Equal(0.5, Completion(GPGStr.ach_Runmaker), 3);
        // The file's version goes into the server settings as the string "2".
        Assert.Equal("2", ServerSettings.Get("version"));
        // Achievements were reported again after the old save came in.
        Assert.Contains(PlayGamesPlatform.ReportedProgress, p => p.Key == GPGStr.ach_Runmaker && p.Value == 50);
    }

    static Team LoadTeam(string league, int id)
    {
        // Exactly one file under Data/Teams/<league> may start with the id and an underscore,
        // because Single throws on none or several.
        string file = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Data", "Teams", league), id + "_*").Single();
        Team t = new GameObject("Team").AddComponent<Team>();
        // The team reads its data from a TextAsset built from the file text, and Load parses it
        // into info.
        t.teamDataFile = new TextAsset(File.ReadAllText(file));
        t.Load();
        return t;
    }

    // Job 16
    [Fact]
    public void ServerSettings_DownloadAtMostEveryTenMinutesElseTheStoredOnes()
    {
        Fresh();
        string file = Path.Combine(Host.DataPath, "set.txt");
        // The last line has no comma, so the parse must skip it and not fail; the version, adv and
        // fmo pairs become settings and PlayerPrefs.
        File.WriteAllText(file, "version,5\nadv,false\nfmo,77\nno comma here\n");
        Host.WwwMap = new ServerSettings().settingsURL + "=" + file;
        // longAgo is the minute of day twelve hours from now, so against the current minute the
        // last download always looks far over ten minutes old.
        int now = (int)DateTime.UtcNow.TimeOfDay.TotalMinutes, longAgo = (now + 720) % 1440;
        PlayerPrefs.SetInt("ServerSettingDownloadTime", longAgo);
        Assert.True(Download());
        Assert.Equal(77, ServerSettings.GetInt(ServerSettings.FLYMOB));
        Assert.Equal("false", PlayerPrefs.GetString("adv"));
        Assert.Equal(5, PlayerPrefs.GetInt("ServerSettingVersion"));
        // A successful download stamps the current minute; the range allows for a minute boundary
        // passing during the test.
        Assert.InRange(PlayerPrefs.GetInt("ServerSettingDownloadTime"), now, now + 1);

        // Within ten minutes the file is not read; the stored values win over changed ones.
        File.WriteAllText(file, "version,6\nadv,true\n");
        // This value in memory and the rewritten file both lose, because a second download within
        // ten minutes skips the file and takes the stored PlayerPrefs values.
        ServerSettings.settings["adv"] = "maybe";
        Assert.True(Download());
        Assert.Equal("false", ServerSettings.Get("adv"));
        Assert.Equal("5", ServerSettings.Get("version"));
        // With the settings emptied, the skipped download still fills them from the stored values,
        // so fmo reads 77 again.
        ServerSettings.settings = new Dictionary<string, string>(); // as from a save that had none
        Download();
        Assert.Equal("77", ServerSettings.Get("fmo"));

        // A newer version in memory (as from the save) overwrites the stored values instead.
        ServerSettings.settings["version"] = "9";
        ServerSettings.settings["adv"] = "true";
        Download();
        Assert.Equal("true", PlayerPrefs.GetString("adv"));
        Assert.Equal("true", ServerSettings.Get("adv"));

        // A failed download still calls back, keeps the values and retries next time.
        Host.WwwMap = "";
        PlayerPrefs.SetInt("ServerSettingDownloadTime", longAgo);
        Assert.True(Download());
        Assert.Equal(longAgo, PlayerPrefs.GetInt("ServerSettingDownloadTime"));
        Assert.Equal("77", ServerSettings.Get("fmo"));
    }

    [Fact]
    public void ServerSettings_GetFallsBackToTheStandardValues()
    {
        Fresh();
        Assert.Equal("true", ServerSettings.Get(ServerSettings.ADVERTS));
        // An empty settings table returns the standard value and logs a FAIL line naming the key.
        Assert.Contains(Host.Log, l => l.Contains("FAIL Get: adv"));
        // The standard value is "0.1", which GetInt turns into 0.
        Assert.Equal(0, ServerSettings.GetInt(ServerSettings.FLYMOBREQUESTPERCENT)); // "0.1"
        // GetIntOne gives 1 for a standard "0" and for an unparsable "x", and parses "4" as 4, so
        // a caller never gets 0 to use as a modulo.
        Assert.Equal(1, ServerSettings.GetIntOne(ServerSettings.INNINGSBEFOREFIRSTAD)); // "0"
        ServerSettings.settings["afm"] = "x";
        Assert.Equal(1, ServerSettings.GetIntOne(ServerSettings.ADSAFTERMATCHMODULO));
        ServerSettings.settings["afm"] = "4";
        Assert.Equal(4, ServerSettings.GetIntOne(ServerSettings.ADSAFTERMATCHMODULO));
        // A key with no standard value throws instead of returning a default.
        Assert.Throws<KeyNotFoundException>(() => ServerSettings.Get("nokey"));
    }

    // Job 22
    [Fact]
    public void Batting_RunsMilestonesStatisticsXPAndAchievements()
    {
        Fresh("Cricket World Championship 2015");
        PlayGamesPlatform.ReportedScores.Clear();
        Batter b = NewBatter(2); // Kohli: bat 97, composure 99
        // Starting confidence is 80 times composure over 100; with composure 99 that is 79.2.
        Assert.Equal(79.2f, b.confidence, 3);
        // Eight sixes, each ended as a legal ball, make 48 runs in 8 balls.
        for (int i = 0; i < 8; i++) { b.ScoreRuns(6, referee); b.EndBall(false); }
        // The wide ends the ball without counting it as faced, so the four after it is ball 9: 52
        // runs off 9 balls.
        b.EndBall(true); // a wide is not faced
        b.ScoreRuns(4, referee);
        b.EndBall(false);
        Assert.Equal(52, b.GetScore());
        Assert.EndsWith(" 52 (9)", b.ToString()); // not out
        Assert.True(referee.batterCelebrate_HalfCentury);
        PlayerStats st = PlayerData.statistics;
        Assert.Equal((1, 9, 2), (st.fifties, st.fastestFifty, st.fastestFiftyCricketer));
        Assert.Equal((8, 1, 9), (st.overallSixes, st.overallFours, st.biggestBoundaryStreak));
        // Confidence reaches 100 and stays there, so the boundaries push it up and it is capped.
        Assert.Equal(100f, b.confidence);
        // Achievements are set a frame after the run that earns them, so each achievement check
        // waits for Host.Frame.
        Host.Frame();
        Assert.True(PlayerData.ach.hasFifty);
        Assert.Equal(1, Completion(GPGStr.ach_Fifty));

        // Eight more sixes take the score from 52 to 100 in 17 balls, which becomes the fastest
        // century, and the fifty count drops back to 0 as it turns into a century.
        for (int i = 0; i < 8; i++) { b.ScoreRuns(6, referee); b.EndBall(false); }
        Assert.True(referee.batterCelebrate_Century);
        Assert.Equal((0, 1, 17), (st.fifties, st.centuries, st.fastestCentury));
        b.ScoreRuns(1, referee);
        Host.Frame();
        Assert.True(PlayerData.ach.hasCenturion && PlayerData.ach.hasStarCenturion);
        // The boundary streak is 17, made of 8 sixes, the four and 8 more sixes; the single after
        // them only ends the streak.
        Assert.Equal((101, 17, 2), (st.highestScore, st.biggestBoundaryStreak, st.highestScoreCricketer));
        // The century is reported twice at value 100, once with the cricketer index-ball metadata
        // and once with an empty string.
        Assert.Equal(new[] { "Kohli-17", "" }, PlayGamesPlatform.ReportedScores.Where(r => r.value == 100).Select(r => r.metaData));

        // 150 celebrates again but counts no further century.
        referee.batterCelebrate_Century = false;
        // Thirteen fours take 101 to 153, which passes 150 and sets the century flag again without
        // adding a second century.
        for (int i = 0; i < 13; i++) b.ScoreRuns(4, referee);
        Assert.True(referee.batterCelebrate_Century);
        Assert.Equal(1, st.centuries);
        List<XPAccumulate> xp = MatchData.match.accumulatedXP;
        // Over the innings there were 16 sixes worth 3 XP each and 14 fours worth 2 each, or 76 XP
        // in all.
        Assert.Equal(16 * 3 + 14 * 2, xp.Where(x => x.reason == "Sixes" || x.reason == "Fours").Sum(x => x.amount));
        Assert.Equal(25 + 50 + 65, xp.Where(x => x.reason == "Achievements").Sum(x => x.amount));
        // The first century gives 10 XP and the 150 gives 20, in that order.
        Assert.Equal(new[] { 10, 20 }, xp.Where(x => x.reason.EndsWith("entury")).Select(x => x.amount));
    }

    [Fact]
    public void Batting_DucksDismissalsConfidenceAndTournamentBests()
    {
        Fresh("World T20 2016");
        Team india = LoadTeam("International", 1);
        // The chasing team is India, so the highest score below records team 1.
        MatchData.match.chasing = new TournamentTeam(india);
        Cricketer bowler = DownloadTeamsData.MakeCricketer(12), fielder = DownloadTeamsData.MakeCricketer(1);

        Batter duck = NewBatter(7);
        duck.BallMissed();
        // A single miss takes 2 off the starting confidence of 80 times composure over 100.
        Assert.Equal(80f * duck.myCricketer.bat_skillComposure / 100f - 2f, duck.confidence, 3);
        for (int i = 0; i < 60; i++) duck.BallMissed();
        // Sixty more misses would drive it far below zero, but confidence stops at 0.
        Assert.Equal(0f, duck.confidence);
        // Only the ball ended with EndBall counts as faced, so the 61 misses still leave a duck
        // off 1 ball.
        duck.EndBall(false);
        duck.Out(WicketType.Caught, bowler, fielder, referee);
        Assert.Equal(1, PlayerData.statistics.ducks);
        // A duck costs 5 XP, recorded under the reason "Ducks".
        Assert.Equal(-5, MatchData.match.accumulatedXP.Single(x => x.reason == "Ducks").amount);
        Assert.Equal("Bhuvneshwar KUMAR c Dhoni b Shami 0 (1)", duck.ToString());

        // Out on 49 earns the achievement once; a later 99 does not again.
        PlayGamesPlatform.ReportedScores.Clear();
        Batter b = new Batter(india.info, india.info.cricketers[0]);
        // Seven sevens make 49 before the batter is bowled, which earns the 49-or-99 achievement.
        for (int i = 0; i < 7; i++) b.ScoreRuns(7, referee);
        b.Out(WicketType.Bowled, bowler, null, referee);
        Host.Frame();
        Batter c = NewBatter(5);
        // Nine elevens make 99; the achievement is already held, so only one 10 XP award is found
        // below.
        for (int i = 0; i < 9; i++) c.ScoreRuns(11, referee);
        c.Out(WicketType.Bowled, bowler, null, referee);
        Host.Frame();
        Assert.True(PlayerData.ach.hasGotOutFor49or99);
        Assert.Single(MatchData.match.accumulatedXP, x => x.reason == "Achievements" && x.amount == 10);
        // Neither dismissal at 49 nor at 99 adds to the duck count set earlier.
        Assert.Equal(1, PlayerData.statistics.ducks);

        // World T20 2016 on Legend keeps its own best and reports scores over the threshold (30).
        PlayerStats st = PlayerData.statistics;
        Assert.Equal((99, 5, 1), (st.highestScore_WorldT202016, st.highestScoreCricketer_WorldT202016, st.highestScoreTeam_WorldT202016));
        List<PlayGamesScore> t20 = PlayGamesPlatform.ReportedScores.Where(r => r.leaderboardID == GPGStr.leaderboard_WorldT20Batters).ToList();
        // Scores over 30 are reported to the World T20 leaderboard as they grow: 28 and 22 are
        // left out, 35, 42 and 49 come from the first batter, and 33 through 99 come from the
        // second.
        Assert.Equal(new long[] { 35, 42, 49, 33, 44, 55, 66, 77, 88, 99 }, t20.Select(r => r.value));
        // The metadata ends with the Legend difficulty set by Fresh.
        Assert.Equal("5-1-1-0-0-Legend", t20.Last().metaData);
    }

    // Job 23
    [Fact]
    public void Achievements_BuiltFromOldFlagsOnlyRiseAndAreAllReReported()
    {
        Fresh();
        PlayerData.statistics.overallRuns = 2500;
        PlayerData.trophies.AddRange(new[] { new Trophy(), new Trophy(), new Trophy() });
        AchivementData old = PlayerData.ach;
        // With a null list, loading builds all 29 achievements again from the old flags and the
        // statistics.
        old.achievements = null;
        old.hasCenturion = true;
        // Seven teams give half of Globetrotter, and three trophies give 0.6 of 5Trophies.
        old.teamsUsedInCWC.AddRange(Enumerable.Range(1, 7));
        PlayGamesPlatform.ReportedProgress.Clear();
        old.LoadNewAchievementFormat();
        Assert.Equal(29, old.achievements.Count);
        Assert.Equal(1, Completion(GPGStr.ach_Centurion));
        Assert.Equal(0, Completion(GPGStr.ach_Fifty));
        Assert.Equal(0.5, Completion(GPGStr.ach_Globetrotter), 3);
        Assert.Equal(0.25, Completion(GPGStr.ach_Runmaker), 3);
        Assert.Equal(0.6, Completion(GPGStr.ach_5Trophies), 3);
        // Every achievement is reported after the build, in list order.
        Assert.Equal(old.achievements.Select(a => a.GPGID), PlayGamesPlatform.ReportedProgress.Select(p => p.Key));

        // Completion only rises, is capped at 1, unknown ids are ignored.
        old.SetAchievement(GPGStr.ach_5Trophies, 0.4);
        Assert.Equal(0.6, Completion(GPGStr.ach_5Trophies), 3);
        // A value of 100 is capped at 1 complete, and it is reported as 100.
        PlayerData.SetAchievement(true, GPGStr.ach_Runmaker, 100d, delegate { });
        Assert.Equal(1, Completion(GPGStr.ach_Runmaker));
        // An unknown id neither adds an entry nor throws.
        PlayerData.SetAchievement(true, "ach_unknown", 1, delegate { });
        Assert.Equal(29, old.achievements.Count);

        // Loading again keeps stored entries (the flags only seed missing ones) and reports all again.
        old.hasWonCWC = true;
        PlayGamesPlatform.ReportedProgress.Clear();
        old.LoadNewAchievementFormat();
        Assert.Equal(0, Completion(GPGStr.ach_WorldChampions));
        Assert.Equal(29, PlayGamesPlatform.ReportedProgress.Count);
        Assert.Equal(100, PlayGamesPlatform.ReportedProgress.Single(p => p.Key == GPGStr.ach_Runmaker).Value);
    }

    // Job 28
    [Fact]
    public void JsonSaves_EncryptedReadBackAndMatchNamesLogged()
    {
        Fresh();
        AS.SaveLoad saves = new AS.SaveLoad();
        Career c = new Career { name = "career001" };
        c.campaign.season = 3;
        // Money and XP change only through these calls, and the asserts below read them back
        // through GetMoney, GetXP and HasMoney.
        c.AddMoney(300);
        c.AddXP(40);
        saves.SaveCareer(c);
        string path = Path.Combine(Host.DataPath, "SCUU_career001.arx");
        // The career name is absent from the raw file text, so the contents are not written as
        // plain JSON.
        Assert.DoesNotContain("career001", File.ReadAllText(path));
        saves.LoadAllCareerFiles();
        Career back = saves.LoadLatestCareer();
        Assert.Equal(("career001", 3), (back.name, back.campaign.season));
        // Money and XP are read back before any look at them.
        Assert.True(saves.LoadLatestCareer().HasMoney(300));
        back.AddMoney(5);
        back.AddXP(2);
        Assert.Equal((305, 42), (back.GetMoney(), back.GetXP()));
        // The newer of two saves loads, whichever the folder lists first.
        saves.SaveCareer(new Career { name = "career000" });
        // Backdating career001 by a day makes career000 the newer one; backdating career000 by two
        // days then brings career001 back as the latest.
        File.SetLastWriteTimeUtc(path, System.DateTime.UtcNow.AddDays(-1));
        saves.LoadAllCareerFiles();
        Assert.Equal("career000", saves.LoadLatestCareer().name);
        File.SetLastWriteTimeUtc(path.Replace("001", "000"), System.DateTime.UtcNow.AddDays(-2));
        Assert.Equal("career001", saves.LoadLatestCareer().name);

        // A space in the text (as '+' may come back) still decrypts.
        string clear = Enumerable.Range(0, 99).Select(i => "save" + i).First(t => StringCipher.Encrypt(t, "k").Contains('+'));
        Assert.Equal(clear, StringCipher.Decrypt(StringCipher.Encrypt(clear, "k").Replace('+', ' '), "k"));
        // A damaged file gives no career.
        File.WriteAllText(path, "garbage");
        // Unreadable file contents give null instead of an exception.
        Assert.Null(saves.LoadLatestCareer());

        CC cc = new GameObject("CC").AddComponent<CC>();
        // Each match in the JSON is logged with its position and name.
        cc.DownloadFromFileJSON("{\"matches\":[{\"name\":\"Opener\"},{\"name\":\"Final\"}]}");
        Assert.Contains(Host.Log, l => l.EndsWith("0: Opener"));
        Assert.Contains(Host.Log, l => l.EndsWith("1: Final"));
    }

    [Fact]
    public void Squad_CardsBenchTokensAndSwap()
    {
        Fresh();
        DCricketer d1 = DCricketer.GetByIndex(1), d2 = DCricketer.GetByIndex(2), d12 = DCricketer.GetByIndex(12), d40 = DCricketer.GetByIndex(40);
        Squad s = new Squad();
        s.AddDCricketers(new List<DCricketer> { d1 });
        Assert.Equal(new[] { d1 }, s.GetDCricketers());
        s.AddDCricketers(new List<DCricketer> { d2 });
        // The cricketer card for 1 goes to the bench because 1 is already in the squad, and the
        // gold card adds no player.
        s.AddCards(new List<Card> { new Card { id = 1, type = Card.CardType.Cricketer }, new Card { id = 3, type = Card.CardType.Gold } });
        Assert.Equal(new List<int> { 1, 2 }, s.players);
        Assert.Equal(new[] { d1, d2 }, s.GetDCricketers());
        Assert.Equal(new List<int> { 1 }, s.bench);
        s.AddPlayerToken(12);
        s.AddPlayerToken(40);
        s.AddPlayerToken(12);
        // playerTokens holds pairs of index and count, so a second token for 12 raises its count
        // to 2; GetTokenCounts returns the count with MAXTOKENS, and an index never added has a
        // count of 0.
        Assert.Equal(new[] { 2, Squad.MAXTOKENS }, s.GetTokenCounts(12));
        Assert.Equal(new[] { 0, Squad.MAXTOKENS }, s.GetTokenCounts(99));
        Assert.Equal(new List<int> { 12, 2, 40, 1 }, s.playerTokens);

        // The stored pairs come back with the career.
        Squad loaded = Newtonsoft.Json.JsonConvert.DeserializeObject<Squad>(Newtonsoft.Json.JsonConvert.SerializeObject(s));
        Assert.True(loaded.ContainsToken(d40));
        Assert.Equal(2, loaded.GetTokenCounts(12)[0]);
        // Only 12 falls in an overall range of exactly 12's own, so it is the random pick; no
        // token lies in 0 to 10, so that pick gives null.
        Assert.Same(d12, loaded.GetRandomToken(d12.GetOvr(), d12.GetOvr()));
        Assert.Null(loaded.GetRandomToken(0, 10));
        // Removes the whole pair for 12, leaving the pair for 40.
        loaded.RemovePlayerTokens(d12);
        Assert.Equal(new List<int> { 40, 1 }, loaded.playerTokens);

        Assert.Equal(new[] { d1, d2 }, loaded.GetDCricketers());
        // Swapping puts 40 where 2 stood in players and uses up 40's single token, so the token
        // list is empty.
        loaded.SwapPlayerToken(d40, d2);
        Assert.Equal(new List<int> { 1, 40 }, loaded.players);
        Assert.Empty(loaded.playerTokens);
        Assert.Equal(new[] { d1, d40 }, loaded.GetDCricketers());
        Assert.True(loaded.HasCricketer(40) && loaded.HasCricketer(1) && !loaded.HasCricketer(d2));
    }

    [Fact]
    public void Roster_FiltersByBandCountryKeepersRolesAndOwned()
    {
        Fresh();
        List<DCricketer> all = DCricketer.GetDCricketersByAttributes(new List<AttributeStruct>());
        // Builds a roster query from a single attribute with its int, string and object arguments.
        Func<DCricketer.eAttribute, int, string, object, List<DCricketer>> by = (a, v, t, o) =>
            DCricketer.GetDCricketersByAttributes(new List<AttributeStruct> { new AttributeStruct { attribute = a, value = v, valueString = t, valueObject = o } });

        List<DCricketer> band = DCricketer.GetDCricketersByAttributes(new List<AttributeStruct> {
            new AttributeStruct { attribute = DCricketer.eAttribute.OverallGreaterEqual, value = 70 },
            new AttributeStruct { attribute = DCricketer.eAttribute.OverallLess, value = 78 } });
        // OverallGreaterEqual and OverallLess together give the band from 70 up to 77.
        Assert.Equal(all.Count(d => d.GetOvr() >= 70 && d.GetOvr() < 78), band.Count);
        Assert.All(band, d => Assert.InRange(d.GetOvr(), 70, 77));
        Assert.NotEmpty(band);

        List<DCricketer> sa = by(DCricketer.eAttribute.Country, 0, "South Africa", null);
        Assert.NotEmpty(sa);
        Assert.Equal(all.Where(d => d.Nationality == DCricketer.eNationality.SouthAfrica), sa);
        // "All" matches every cricketer, and an unknown country name throws ArgumentException.
        Assert.Equal(all.Count, by(DCricketer.eAttribute.Country, 0, "All", null).Count);
        Assert.Throws<ArgumentException>(() => by(DCricketer.eAttribute.Country, 0, "Atlantis", null));
        Assert.Equal(all.Where(d => d.isKeeper), by(DCricketer.eAttribute.Keeper, 0, "", null));

        // Roles: an all-rounder within 5 points counts as both.
        List<DCricketer> batters = by(DCricketer.eAttribute.Batter, 0, "", null), bowlers = by(DCricketer.eAttribute.Bowler, 0, "", null);
        // With 81 batting and 83 bowling, the two skills are within 5 points, so this cricketer is
        // in both lists.
        Assert.Contains(DCricketer.GetByIndex(4), batters); // 81 / 83
        Assert.Contains(DCricketer.GetByIndex(4), bowlers);
        // With 61 batting and 90 bowling this cricketer is only a bowler, and with 97 batting and
        // 69 bowling the next one is only a batter.
        Assert.DoesNotContain(DCricketer.GetByIndex(12), batters); // 61 / 90
        Assert.DoesNotContain(DCricketer.GetByIndex(2), bowlers); // 97 / 69
        // Every cricketer falls in at least one of the two role lists.
        Assert.Equal(all.Count, batters.Union(bowlers).Count());

        List<int> owned = new List<int> { 1, 2, 3 };
        // NotDuplicate takes the owned indices as its object argument and leaves out exactly those
        // three.
        List<DCricketer> free = by(DCricketer.eAttribute.NotDuplicate, 0, "", owned);
        Assert.Equal(all.Count - 3, free.Count);
        Assert.DoesNotContain(free, d => owned.Contains(d.index));
    }

    [Fact]
    public void Team_OverallsFromTheFirstElevenBestSevenBattersAndSixBowlers()
    {
        Fresh();
        Team india = LoadTeam("International", 1);
        Assert.Equal(("India", 1, 1, 0), (india.info.name, india.info.ID, india.info.keeperID, india.info.cost));
        List<DCricketer> eleven = india.info.GetDCricketers();
        Assert.Equal(new[] { 2, 1, 14, 10, 5, 9, 3, 7, 8, 12, 13 }, eleven.Select(d => d.index));
        // The batting overall is the sum of the seven best batting overalls in the eleven divided
        // by 7; bowling uses the six best divided by 6.
        int bat = eleven.Select(d => d.BatOverall).OrderByDescending(v => v).Take(7).Sum();
        int bowl = eleven.Select(d => d.BowlOverall).OrderByDescending(v => v).Take(6).Sum();
        TeamInfo info = india.info;
        Assert.Equal((bat / 7f, bowl / 6f), (info.CalculateBattingSkill(), info.CalculateBowlingSkill()));
        // Each overall is the float result cut down to an int, and the team overall is the
        // cut-down mean of the two floats.
        Assert.Equal(((int)(bat / 7f), (int)(bowl / 6f), (int)((bat / 7f + bowl / 6f) / 2)), (info.GetBatOvr(), info.GetBowlOvr(), info.GetOvr()));

        // A twelfth man does not count until sorting brings him into the eleven.
        Cricketer best = DownloadTeamsData.MakeCricketer(DCricketer.GetDCricketersByAttributes(new List<AttributeStruct>()).OrderByDescending(d => d.BatOverall).First(d => !eleven.Contains(d)).index);
        info.cricketers.Add(best);
        int before = info.GetBatOvr();
        // Adding him at the end leaves the first cricketer unchanged and GetBatOvr still read from
        // the old eleven.
        Assert.Equal(2, info.cricketers[0].id);
        // Sorting moves him into the first eleven, and only then does the batting overall rise.
        india.SortPlayers();
        Assert.Contains(best, info.cricketers.Take(11));
        Assert.True(info.GetBatOvr() > before);
    }
}
