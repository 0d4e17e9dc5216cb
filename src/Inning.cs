using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The chase: the batting side, its batting and the target it goes after.
/// </summary>
[System.Serializable]
public class Inning
{
    public TeamInfo teamBatting;
    public BattingStats chasingStats;
    public int target;

    public Inning(TeamInfo batting)
    {
        teamBatting = batting;
        chasingStats = new BattingStats(batting);
    }

    /// <summary>
    /// Legal balls bowled so far; wides are not counted.
    /// </summary>
    public int GetBallsBowled()
    {
        return chasingStats.GetBallsFaced();
    }
}

/// <summary>
/// The batting of one side: a batter for each of the first eleven in order, wickets and extras.
/// </summary>
[System.Serializable]
public class BattingStats
{
    public List<Batter> batters = new List<Batter>();
    public int wicketsFallen;
    public int extras;

    public BattingStats(TeamInfo team)
    {
        for (int i = 0; i < team.cricketers.Count && i < 11; i++)
        {
            batters.Add(new Batter(team, team.cricketers[i]));
        }
    }

    /// <summary>
    /// The batter of the cricketer with this id, or null.
    /// </summary>
    public Batter GetBatterFromID(int id)
    {
        return batters.Find(b => b.myCricketer.id == id);
    }

    public int CalculateTotalScore()
    {
        int total = extras;
        foreach (Batter b in batters)
        {
            total += b.GetScore();
        }
        return total;
    }

    internal int GetBallsFaced()
    {
        int balls = 0;
        foreach (Batter b in batters)
        {
            balls += b.ballsFaced;
        }
        return balls;
    }

    /// <summary>
    /// Bats on against the bowling side until the balls run out, the side is all out or the target is
    /// reached. Each ball is a chance of a wide, a wicket or runs, tilted by batting against bowling
    /// rating (equal sides lose a wicket every 14 balls and score about 1.2 a ball). The last five of
    /// the bowling side bowl in turn. With a referee (the player's match in the match scene) each ball
    /// goes through the batter's own Out, ScoreRuns and EndBall, which keep the statistics and XP.
    /// </summary>
    internal void Autoplay(TeamInfo bowling, int balls, int target, MatchReferee referee = null)
    {
        float edge = (batters[0].myTeam.GetBatOvr() - bowling.GetBowlOvr()) / 100f;
        int striker = wicketsFallen, other = wicketsFallen + 1;
        for (int ball = GetBallsFaced(); ball < balls && wicketsFallen < batters.Count - 1 && CalculateTotalScore() < target; )
        {
            if (Random.value < 0.03f)
            {
                extras++;
                continue;
            }
            Batter b = batters[striker];
            ball++;
            if (Random.value < 0.07f - edge * 0.1f)
            {
                WicketType how = (WicketType)Random.Range(1, 6);
                Cricketer who = bowling.cricketers[10 - (ball - 1) / 6 % 5], whoElse = bowling.cricketers[Random.Range(0, 11)];
                if (referee) b.Out(how, who, whoElse, referee);
                else { b.howOut = how; b.wicketTaker = who; b.secondaryWicketTaker = whoElse; }
                wicketsFallen++;
                striker = Mathf.Max(striker, other) + 1;
            }
            else
            {
                float r = Random.value + edge * 0.3f;
                int runs = r < 0.35f ? 0 : r < 0.75f ? 1 : r < 0.85f ? 2 : r < 0.96f ? 4 : 6;
                if (referee) b.ScoreRuns(runs, referee);
                else b.SetScore(b.GetScore() + runs);
                if (runs % 2 == 1) (striker, other) = (other, striker);
            }
            if (referee) b.EndBall(false);
            else b.ballsFaced++;
            if (ball % 6 == 0) (striker, other) = (other, striker);
        }
    }
}
