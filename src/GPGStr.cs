/// <summary>
/// Google Play Games achievement and leaderboard IDs. The game's own IDs belong to its Play
/// console, so these are placeholders named after what they stand for.
/// </summary>
public static class GPGStr
{
    /// <summary>
    /// An ID given to PlayerData.SetAchievement keys both the completion kept in ach and the
    /// progress reported to Google Play, so changing a value here changes the entry in both.
    /// </summary>
    public const string ach_Centurion = "ach_Centurion";
    public const string ach_WorldChampions = "ach_WorldChampions";
    public const string ach_hasWonWithoutLosingWicket = "ach_hasWonWithoutLosingWicket";
    public const string ach_UnbeatableWorldChampions = "ach_UnbeatableWorldChampions";
    public const string ach_Globetrotter = "ach_Globetrotter";
    public const string ach_StarCenturion = "ach_StarCenturion";
    public const string ach_ChampionOfChampions = "ach_ChampionOfChampions";
    public const string ach_hasFinishedCWCMatch = "ach_hasFinishedCWCMatch";
    public const string ach_hasLostCWC = "ach_hasLostCWC";
    public const string ach_hasBoughtTeamCWC = "ach_hasBoughtTeamCWC";
    public const string ach_hasCrackedScreen = "ach_hasCrackedScreen";
    public const string ach_hasWonCWCFinalLegendary = "ach_hasWonCWCFinalLegendary";
    public const string ach_Fifty = "ach_Fifty";
    public const string ach_hasWonAUSENGINDTriangular = "ach_hasWonAUSENGINDTriangular";
    public const string ach_hasWonAUSENGINDTriangularFinalLegendary = "ach_hasWonAUSENGINDTriangularFinalLegendary";
    public const string ach_Runmaker = "ach_Runmaker";
    public const string ach_hasGotOutFor49or99 = "ach_hasGotOutFor49or99";
    public const string ach_NPLWin = "ach_NPLWin";
    public const string ach_NPLWinMumbaiLegend = "ach_NPLWinMumbaiLegend";
    public const string ach_AsiaCupWin = "ach_AsiaCupWin";
    public const string ach_AsiaCupWinAfgLegend = "ach_AsiaCupWinAfgLegend";
    public const string ach_Ashes3Stars = "ach_Ashes3Stars";
    public const string ach_WorldT2Win = "ach_WorldT2Win";
    public const string ach_5Trophies = "ach_5Trophies";
    public const string ach_AussieBash = "ach_AussieBash";
    public const string ach_Subcontinent = "ach_Subcontinent";
    public const string ach_SubcontinentStars = "ach_SubcontinentStars";
    public const string ach_IPL2016 = "ach_IPL2016";
    public const string ach_WBash = "ach_WBash";

    /// <summary>
    /// UploadBestScores reports the highest score here only when it is above zero. The tag is the
    /// batter's PrefName, a hyphen and the balls faced.
    /// </summary>
    public const string leaderboard_CWC_HighestBatterScore = "leaderboard_CWC_HighestBatterScore";
    /// <summary>
    /// UploadBestScores reports the World T20 2016 best here. Its tag uses the roster index itself
    /// rather than a name, followed by the balls, the team ID and the Legend difficulty. For
    /// example, index 7 off 60 balls for team 3 gives "7-60-3-Legend".
    /// </summary>
    public const string leaderboard_WorldT20Batters = "leaderboard_WorldT20Batters";
    /// <summary>
    /// UploadBestScores reports the IPL 2016 best here, with a tag built in the same form from the
    /// IPL 2016 fields.
    /// </summary>
    public const string leaderboard_IPL2016Batters = "leaderboard_IPL2016Batters";
}
