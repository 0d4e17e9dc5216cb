/// <summary>
/// A batter's leaderboard line: who posted it, the cricketer, runs off balls, team and opponent.
/// </summary>
[System.Serializable]
public class LeaderboardBatterStatObject
{
    public string username;
    public int cricketerID;
    public int runs, balls;
    public int teamID, teamAgainst;
    public Match.DifficultyMode difficulty;

    public LeaderboardBatterStatObject(string _username, Cricketer cricketer, int runs, int balls, int teamID, Match.DifficultyMode difficulty, int teamAgainst)
    {
        username = _username;
        cricketerID = cricketer.id;
        this.runs = runs;
        this.balls = balls;
        this.teamID = teamID;
        this.difficulty = difficulty;
        this.teamAgainst = teamAgainst;
    }
}
