/*
 * Keeps a player's achievement progress in serializable form: legacy boolean flags and team-id
 * lists, plus a list of AchievementInfo entries keyed by GPGID, each with a completion fraction.
 * The constructor, or a later call to LoadNewAchievementFormat, turns each legacy flag into a
 * completion of 1 or 0 and derives ratios from counts and PlayerData. It adds only GPGIDs not
 * already in the list, then pushes every entry through PlayerData.SetAchievement. SetAchievement
 * afterwards only ever raises an entry's completion, so stored progress never drops.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class AchivementData
{
    #region Old Achievements

    /// <summary>
    /// Team ids used in World Championship matches; Count divided by 14 becomes the Globetrotter
    /// completion, so 7 entries give 0.5.
    /// </summary>
    public List<int> teamsUsedInCWC = new List<int>();
    /// <summary>
    /// Count divided by 14 becomes the Champion of Champions completion.
    /// </summary>
    public List<int> teamsWonCWCWith = new List<int>();
    /// <summary>
    /// Most of these flags feed one entry each in LoadNewAchievementFormat, as completion 1 when
    /// true and 0 when false.
    /// </summary>
    public bool hasWonCWC, hasCenturion, hasWonWithoutLosingWicket, hasWonCWCUnbeaten, hasStarCenturion;
    public bool hasFinishedCWCMatch, hasStartedAMatch, hasFifty, hasLostCWC, hasBoughtTeamCWC;
    public bool hasCrackedScreen, hasWonCWCFinalLegendary, won5Trophies;
    public bool hasWonAUSENGINDTriangular, hasGotOutFor49or99, hasWonNPL, hasWonNPLMumbaiLegend, hasWonAsiaCup, hasWonAsiaCupAfgLegend, hasWonAUSENGINDTriangularFinalLegendary;
    public bool hasAshes3Stars, hasWonWorldT2, hasWonAussieBash, hasWonSubcontinent, hasGotDorvoNiasSubcontinent, hasWonIPL2016;

    #endregion

    #region Wonderland Attributes

    public bool hasWonWBash;

    #endregion

    /// <summary>
    /// AddNew adds an entry only when its GPGID is not yet present, and SetAchievement looks
    /// entries up by GPGID.
    /// </summary>
    public List<AchievementInfo> achievements;

    public AchivementData()
    {
        teamsUsedInCWC = new List<int>();
        teamsWonCWCWith = new List<int>();
        achievements = new List<AchievementInfo>();
        // On a fresh instance the lists are empty and the flags false, so entries start at 0
        // except Runmaker and Trophy Collector, which read PlayerData; RetryAchievements then
        // reports all of them.
        LoadNewAchievementFormat();
    }

    /// <summary>
    /// Make sure the achivements pointers are not null and achievements is indexed
    /// </summary>
    public void LoadNewAchievementFormat()
    {
        // Lets the method be called on an instance whose list was never set.
        if (achievements == null)
        {
            achievements = new List<AchievementInfo>();
        }

        // Because AddNew skips GPGIDs already present, these values only seed missing entries; a
        // stored entry keeps its own completion even if its flag has since turned true.
        AddNew(new AchievementInfo(GPGStr.ach_Centurion, "Centurion", "Score a century with a batter", hasCenturion ? 1 : 0));
        AddNew(new AchievementInfo(GPGStr.ach_WorldChampions, "World Champions", "Win the World Championship", hasWonCWC ? 1 : 0));
        AddNew(new AchievementInfo(GPGStr.ach_hasWonWithoutLosingWicket, "Credit to the Openers", "Chase down the target without losing a wicket", hasWonWithoutLosingWicket ? 1 : 0));
        AddNew(new AchievementInfo(GPGStr.ach_UnbeatableWorldChampions, "Unbeatable World Champions", "Win the World Championship without losing a single match", hasWonCWCUnbeaten ? 1 : 0));
        // Not clamped here, unlike Runmaker and Trophy Collector.
        AddNew(new AchievementInfo(GPGStr.ach_Globetrotter, "Globetrotter", "Play a World Championship match with all 14 nations", (double)teamsUsedInCWC.Count / 14.0));
        AddNew(new AchievementInfo(GPGStr.ach_StarCenturion, "Star-powered Century", "Score a century with a star batter (overall > 90)", hasStarCenturion ? 1 : 0));
        AddNew(new AchievementInfo(GPGStr.ach_ChampionOfChampions, "Champion of Champions", "Win the World Championship with all 14 nations", (double)teamsWonCWCWith.Count / 14.0));
        AddNew(new AchievementInfo(GPGStr.ach_hasFinishedCWCMatch, "On the World Stage", "Finish your first World Championship match", hasFinishedCWCMatch ? 1 : 0));
        AddNew(new AchievementInfo(GPGStr.ach_hasLostCWC, "A Worthy Performance", "Completed a World Championship run unsuccesfully", hasLostCWC ? 1 : 0));
        AddNew(new AchievementInfo(GPGStr.ach_hasBoughtTeamCWC, "Big Money Spender", "Buy a Premium team for the World Championship", hasBoughtTeamCWC ? 1 : 0));


        AddNew(new AchievementInfo(GPGStr.ach_hasCrackedScreen, "Cracked the Screen", "Hit the side-screens with a massive six", hasCrackedScreen ? 1 : 0));
        AddNew(new AchievementInfo(GPGStr.ach_hasWonCWCFinalLegendary, "Legen... wait for it...", "Win the World Championship Final on Legend difficulty", hasWonCWCFinalLegendary ? 1 : 0));
        AddNew(new AchievementInfo(GPGStr.ach_Fifty, "Halfway Milestone", "Score a Fifty with a batter", hasFifty ? 1 : 0));
        AddNew(new AchievementInfo(GPGStr.ach_hasWonAUSENGINDTriangular, "Triangular Champion", "Win the Australia-England-India ODI Tri-Series", hasWonAUSENGINDTriangular ? 1 : 0));
        AddNew(new AchievementInfo(GPGStr.ach_hasWonAUSENGINDTriangularFinalLegendary, "Triangular Dominance", "Win the Australia-England-India ODI Tri-Series Final on Legend difficulty", hasWonAUSENGINDTriangularFinalLegendary ? 1 : 0));
        // PlayerData.statistics is read directly, with no null check as trophies gets below; 3,000
        // runs give 0.3 and 12,000 are clamped to 1.
        AddNew(new AchievementInfo(GPGStr.ach_Runmaker, "Runmaker", "Score 10,000 runs", Mathf.Clamp((float)PlayerData.statistics.overallRuns / 10000f, 0f, 1f)));
        AddNew(new AchievementInfo(GPGStr.ach_hasGotOutFor49or99, "So close...", "Get out on 49* or 99*", hasGotOutFor49or99 ? 1 : 0));
        AddNew(new AchievementInfo(GPGStr.ach_NPLWin, "Champions of India", "Win the NPL", hasWonNPL ? 1 : 0));
        AddNew(new AchievementInfo(GPGStr.ach_NPLWinMumbaiLegend, "Real-World NPL 2015 Champions", "Win NPL 2015 with Mumbai, on Legend difficulty", hasWonNPLMumbaiLegend ? 1 : 0));
        AddNew(new AchievementInfo(GPGStr.ach_AsiaCupWin, "Champions of Asia", "Win the Asia Cup", hasWonAsiaCup ? 1 : 0));
        AddNew(new AchievementInfo(GPGStr.ach_AsiaCupWinAfgLegend, "Asian Underdogs", "Win the Asia Cup Final with Afghanistan, on Legend difficulty", hasWonAsiaCupAfgLegend ? 1 : 0));
        AddNew(new AchievementInfo(GPGStr.ach_Ashes3Stars, "Check All The Boxes", "Earn all 3 stars in an Ashes Scenario", hasAshes3Stars ? 1 : 0));
        AddNew(new AchievementInfo(GPGStr.ach_WorldT2Win, "World T2 Champion", "Win the World T2 Championship", hasWonWorldT2 ? 1 : 0));

        // A null trophy list counts as zero; 3 trophies give 0.6, and 6 are capped at 1 by
        // Mathf.Min.
        int trophies = 0;
        if (PlayerData.trophies != null)
            trophies = PlayerData.trophies.Count;
        AddNew(new AchievementInfo(GPGStr.ach_5Trophies, "Trophy Collector", "Win 5 trophies across all game modes", Mathf.Min(1f, (float)trophies / 5f)));
       
        AddNew(new AchievementInfo(GPGStr.ach_AussieBash, "Aussie Pride", "Win the Aussie Bash competition", hasWonAussieBash ? 1 : 0));
        AddNew(new AchievementInfo(GPGStr.ach_Subcontinent, "Subcontinent XI Champions", "Dominate the world by winning all matches in the Subcontinent vs World mode.", hasWonSubcontinent ? 1 : 0));
        AddNew(new AchievementInfo(GPGStr.ach_SubcontinentStars, "Subcontinent XI Perfect Score", "Get 3 stars for every challenge in Subcontinent XI vs World mode.", hasGotDorvoNiasSubcontinent ? 1 : 0));

        AddNew(new AchievementInfo(GPGStr.ach_IPL2016, "NPL 2016 Champion", "Win the NPL 2016 Championship.", hasWonIPL2016 ? 1 : 0));

		AddNew(new AchievementInfo(GPGStr.ach_WBash, "W Bash Champion", "Win the 2016 W Bash Tournament", hasWonWBash ? 1 : 0));

		// Runs after every entry exists, so newly added ones are reported too.
		RetryAchievements();
    }

    public void AddNew(AchievementInfo a)
    {
        // Only the first entry for a GPGID is kept; a later duplicate, even with higher
        // completion, is dropped.
        if (achievements.Find((AchievementInfo r) => { return r.GPGID == a.GPGID; }) == null)
        {
            achievements.Add(a);
        }
    }

    public void SetAchievement(string achievement, double completion)
    {
        // An unknown GPGID is ignored without error.
        AchievementInfo ac = achievements.Find((AchievementInfo r) => { return r.GPGID == achievement; });
        if (ac != null)
        {
            // Clamped through float, so 1.5 becomes 1 and -0.2 becomes 0.
            double n = Mathf.Clamp((float)completion, 0f, 1f);
            // Progress only rises: a stored 0.6 stays 0.6 when 0.4 arrives.
            if (ac.completion < n)
            {
                ac.completion = n;
            }
        }
    }

    public void RetryAchievements()
    {
        foreach (AchievementInfo a in achievements)
        {
            // Sends each stored completion, finished ones included; the empty callback discards
            // the result and nothing is marked, so every call resends all entries.
            PlayerData.SetAchievement(true, a.GPGID, a.completion, (bool success) => { });
        }
    }

    public string ToString()
    {
        string s = string.Empty;
        if (achievements != null)
        {
            foreach (AchievementInfo a in achievements)
            {
                // A completion of 0.25 prints as "(25 %)"; a null or empty list yields an empty
                // string.
                s += "\n" + a.achievementName + " (" + a.completion * 100 + " %)";
            }
        }

        return s;
    }

}
