/// <summary>
/// The match in play, read by the match scene; debug stops SetTeamsForMatch from triggering its own
/// set-up.
/// </summary>
public static class MatchData
{
    public static Match match;
    public static bool debug;
}
