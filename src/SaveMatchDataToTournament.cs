/*
 * Closes out a finished match. It records which match finished for the current normal tournament
 * or sequence, and scores star goals when a sequence match was being chased. It then fills the
 * batting scorecard from a copy of the chasing stats, pays credits on this object's first Trigger,
 * clears MatchData.match and saves.
 */
using UnityEngine;

public class SaveMatchDataToTournament : MonoBehaviour
{
    public Match finishedMatch;
    public bool hasBeenTriggered;

    public ScorecardListBatting scorecard;

    public void Trigger()
    {
        if (PlayerData.currentTournamentType == PlayerData.TournamentType.Normal)
        {
            if (MatchData.match != null)
            {
                // This tournament name also sets the Multiplayer5overComplete flag and starts
                // loading MultiplayerSetup; the rest of Trigger still runs in this frame.
                if (MatchData.match.tournamentName == "Multiplayer_Chase_5")
                {
                    finishedMatch = MatchData.match;
                    PlayerPrefs.SetInt("Multiplayer5overComplete",1);
                    UnityEngine.SceneManagement.SceneManager.LoadScene("MultiplayerSetup");
                }
            }
            if (TournamentData.saveData != null)
            {
                TournamentData.saveData.MatchFinished();
                // Read after MatchFinished, so it reflects the save data's state once the match is
                // marked finished.
                finishedMatch = TournamentData.saveData.GetCurrentMatch();
            }
            else
            {
                finishedMatch = MatchData.match;
            }
        }
        else if (PlayerData.currentTournamentType == PlayerData.TournamentType.Sequence && SeqData.sequence != null)
        {
            if (MatchData.match.outcome == Match.MatchOutcome.Chasing)
            {
                StarredMatch sm = SeqData.sequence.GetCurrentMatch();
                foreach (StarGoal sg in sm.goals)
                {
                    switch (sg.type)
                    {
                        case Condition.ConditionType.BallsLeft:
                            // Balls left is the innings allowance minus balls bowled; for example,
                            // 5 overs with 22 bowled gives 30 - 22 = 8.
                            sg.CheckGoalComplete(MatchData.match.overs * 6 - MatchData.match.GetInning().GetBallsBowled());
                            break;
                        case Condition.ConditionType.WicketsLost:
                            sg.CheckGoalComplete(MatchData.match.GetInning().chasingStats.wicketsFallen);
                            break;
                        case Condition.ConditionType.BallsTaken:
                            sg.CheckGoalComplete(MatchData.match.GetInning().GetBallsBowled());
                            break;
                        case Condition.ConditionType.PlayerBalls:
                            // secondaryValue is the ID of the batter whose stats are checked.
                            sg.CheckGoalComplete(MatchData.match.GetInning().chasingStats.GetBatterFromID(sg.secondaryValue).ballsFaced);
                            break;
                        case Condition.ConditionType.PlayerScore:
                            sg.CheckGoalComplete(MatchData.match.GetInning().chasingStats.GetBatterFromID(sg.secondaryValue).GetScore());
                            break;
                        case Condition.ConditionType.ChaseTarget:
                            sg.CheckGoalComplete(MatchData.match.GetInning().chasingStats.CalculateTotalScore());
                            break;
                    }
                }
                sm.CountStarsGoals();
                Debug.LogError("STARS *" + sm.CountStarsGoals() + "  now we have earned" + SeqData.sequence.starsEarned);
            }
            finishedMatch = MatchData.match;
            SeqData.sequence.MatchFinished();
        }

        // The stats are cloned before MatchData.match is cleared below, so the scorecard keeps its
        // own copy.
        BattingStats bs = ObjectCopier.Clone<BattingStats>(MatchData.match.GetInning().chasingStats);
        scorecard.batting = bs;
        scorecard.Trigger();

        // Credits are paid only on the first Trigger of this component, so a repeated call cannot
        // pay twice.
        if (!hasBeenTriggered)
        {
            for (int i = 0; i < PlayerData.xpa.xp.Count; i++)
            {
                // Sums crReward over every xp entry that shares the last entry's matchUnique; with
                // matchUnique 7, 9, 9 and rewards 10, 5, 3 this adds 8.
                if (PlayerData.xpa.xp[i].matchUnique == PlayerData.xpa.xp[PlayerData.xpa.xp.Count - 1].matchUnique)
                {
                    PlayerData.credits += PlayerData.xpa.xp[i].crReward;
                }
            }
        }
        hasBeenTriggered = true;

        MatchData.match = null;
        SaveLoad.Save();
    }
}
