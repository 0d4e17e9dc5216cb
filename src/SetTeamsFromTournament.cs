/*
 * Advances a saved tournament to the player's next match, autoplaying each unfinished match
 * between other teams along the way. Awake runs LoopThrough when a saved tournament with set data
 * exists. Start copies the saved tournament's settings into stub.pool when the names match.
 * Trigger stores stub.pool as the tournament, advances it, adds it to the player's saves and
 * writes the save. LoopThrough walks groups and matches in order and moves saveData.currentGroup
 * and currentMatch along with it, because GetCurrentMatch reads those two indexes. It stops at the
 * player's first unfinished match, then handles the knockout stages and the final, recursing or
 * loading scenes as needed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class SetTeamsFromTournament : MonoBehaviour {
    /// <summary>
    /// Holds in pool the tournament settings that are being set up or restored.
    /// </summary>
    public TournamentStub stub;


	// Use this for initialization
	void Awake () {
        if (TournamentData.saveData.tournament != null)
        {
            if (TournamentData.saveData.hasSetData)
            {
                LoopThrough();

            }
        }    
	}
    void Start()
    {
        if (TournamentData.saveData.hasSetData)
        {
            
            // Copies the settings only when the stub's pool has the same name as the saved
            // tournament, so a different tournament's stub is left untouched.
            if (stub.pool.name.Equals(TournamentData.saveData.tournament.name))
            {
                Debug.LogWarning("Getting Tournament Data from previous save: " + TournamentData.saveData.tournament.name);
                stub.pool.name = TournamentData.saveData.tournament.name;
                stub.pool.groups = TournamentData.saveData.tournament.groups;
                stub.pool.chooseTeamsFromNextMatchOnly = TournamentData.saveData.tournament.chooseTeamsFromNextMatchOnly;
                stub.pool.matchesAgainstEachTeamInGroup = TournamentData.saveData.tournament.matchesAgainstEachTeamInGroup;
                stub.pool.myTeam = TournamentData.saveData.tournament.GetMyTeam().team;
                stub.pool.qualifiersFromGroup = TournamentData.saveData.tournament.qualifiersFromGroup;
            }
        }
    }

    public void Trigger()
    {
        // SetData must run before LoopThrough, which walks the tournament that SetData stores.
        TournamentData.saveData.SetData(stub.pool);
        LoopThrough();

        PlayerData.AddTournamentToSave(TournamentData.saveData);
        SaveLoad.Save();
    }
    public void WinMatch()
    {
        // Records a chasing win on the current match and flags it started and complete before
        // FinishMatch runs.
        TournamentData.saveData.GetCurrentMatch().outcome = Match.MatchOutcome.Chasing;
        TournamentData.saveData.GetCurrentMatch().isMatchComplete = true;
        TournamentData.saveData.GetCurrentMatch().isMatchStarted = true;
        TournamentData.saveData.GetCurrentMatch().FinishMatch();
    }

    void LoopThrough()
    {
        Debug.LogWarning("SKIPPING TO " + TournamentData.saveData.GetCurrentMatch().ToString());

        Debug.Log("LOOP THROUGH ");
        // g and m track the position of the match being examined; they are written into
        // currentGroup and currentMatch before each GetCurrentMatch call.
        int g = 0;
        foreach (Group gr in TournamentData.saveData.tournament.groups)
        {
            TournamentData.saveData.currentGroup = g;
            int m = 0;
            foreach (Match mm in gr.matches)
            {
                TournamentData.saveData.currentMatch = m;

                // When the player's team is defending, the sides are swapped so that it chases.
                // They are swapped back below only if the loop continues, so a match returned as
                // the player's keeps the player's team chasing.
                bool swapped = TournamentData.saveData.GetCurrentMatch().defending.team.ID == TournamentData.saveData.tournament.GetMyTeam().team.ID;
                if (swapped)
                {
                    TournamentTeam c = TournamentData.saveData.GetCurrentMatch().defending;
                    TournamentData.saveData.GetCurrentMatch().defending = TournamentData.saveData.GetCurrentMatch().chasing;
                    TournamentData.saveData.GetCurrentMatch().chasing = c;
                    Debug.Log("\t\t SWAP CHASING DEFENDING");
                }
                if (!TournamentData.saveData.GetCurrentMatch().isMatchComplete)
                {
                    

                    // The player's first unfinished match becomes the active match. It is set as
                    // MatchData.match and saved, and the walk ends here.
                    if (TournamentData.saveData.GetCurrentMatch().chasing.team.ID == TournamentData.saveData.tournament.GetMyTeam().team.ID || TournamentData.saveData.GetCurrentMatch().defending.team.ID == TournamentData.saveData.tournament.GetMyTeam().team.ID)
                    {
                        TournamentData.saveData.currentGroup = g;
                        TournamentData.saveData.currentMatch = m;
                        Debug.Log("\t\tPLAYER's MATCH #" + g + "/" + m + ": " + TournamentData.saveData.GetCurrentMatch().ToString());
                        MatchData.match = TournamentData.saveData.GetCurrentMatch();
                        
                        SaveLoad.Save();
                        return;
                    }
                    else if (TournamentData.saveData.GetCurrentMatch().chasing.team.ID != TournamentData.saveData.tournament.GetMyTeam().team.ID && TournamentData.saveData.GetCurrentMatch().defending.team.ID != TournamentData.saveData.tournament.GetMyTeam().team.ID)
                    { //if not the player's team, autoplay to the latest match.
                        // A match that does not involve the player's team is autoplayed so the
                        // tournament moves on to the player's next game.
                        TournamentData.saveData.currentGroup = g;
                        TournamentData.saveData.currentMatch = m;
                        Debug.Log("\t\tAUTOPLAYING " + TournamentData.saveData.GetCurrentMatch().ToString());
                        TournamentData.saveData.GetCurrentMatch().AutoplayMatch();
                        Debug.Log("\t\tAUTOPLAYED " + TournamentData.saveData.GetCurrentMatch().ToString());
                    }
                }
                // Restores the original sides for matches the loop moves past.
                if (swapped)
                {
                    TournamentTeam d = TournamentData.saveData.GetCurrentMatch().defending;
                    TournamentData.saveData.GetCurrentMatch().defending = TournamentData.saveData.GetCurrentMatch().chasing;
                    TournamentData.saveData.GetCurrentMatch().chasing = d;
                    Debug.Log("\t\t SWAP CHASING DEFENDING 2");
                }
                m++;
            }
            g++;
        }


        // When knockout processing returns false, the walk repeats if the next match does not
        // involve the player, then the tournament is saved and the scene reloads.
        if (!TournamentData.saveData.ProcessKnockoutStages())
        {
            Debug.Log("\t Processed Knockout Stages");

            // These checks compare TournamentTeam references with GetMyTeam(), while the loop
            // above compares team IDs.
            if (TournamentData.saveData.GetCurrentMatch().chasing != TournamentData.saveData.GetMyTeam() && TournamentData.saveData.GetCurrentMatch().defending != TournamentData.saveData.GetMyTeam())
            {
                Debug.Log("\t\t Need to autoplay");
                LoopThrough();
            }

            SaveLoad.Save();
            // Reloads the current scene by index so that it starts again from the updated save.
            SceneManager.LoadScene(Application.loadedLevel);
        }
        else
        {
            Debug.Log("\t Already completed knockout");
            // When the knockout stages are already processed, the walk is repeated only if the
            // current match is unfinished and does not involve the player.
            if (
                (!TournamentData.saveData.GetCurrentMatch().isMatchComplete) &&
                (TournamentData.saveData.GetCurrentMatch().chasing != TournamentData.saveData.GetMyTeam() && TournamentData.saveData.GetCurrentMatch().defending != TournamentData.saveData.GetMyTeam())
            )
            {
                Debug.Log("\t\t Need to autoplay");
                LoopThrough();
            }
        }

        // Runs only once a winner with a team exists and the last group is named "Final".
        if (TournamentData.saveData.tournament.tournamentWinner != null && TournamentData.saveData.tournament.tournamentWinner.team != null && TournamentData.saveData.tournament.groups[TournamentData.saveData.tournament.groups.Count - 1].name == "Final")
        {

            if (TournamentData.saveData.tournament.tournamentWinner.ToString().Length > 0 && TournamentData.saveData.tournament.tournamentComplete == false)
            {
                // For an unfinished tournament, a winner whose team ID is the player's loads
                // Champions, and any other winner loads Defeat.
                if (TournamentData.saveData.tournament.tournamentWinner.team.ID == TournamentData.saveData.tournament.GetMyTeam().team.ID)
                {
                    SceneManager.LoadScene("Champions");
                }
                else
                {
                    SceneManager.LoadScene("Defeat");
                }
            }
            else
            {
                // If the final's first match is unfinished, it is autoplayed when the player is
                // not in it. Otherwise the walk runs again so the final becomes the player's
                // active match.
                if (TournamentData.saveData.tournament.groups[TournamentData.saveData.tournament.groups.Count - 1].matches[0].isMatchComplete == false)
                {
                    if (TournamentData.saveData.tournament.groups[TournamentData.saveData.tournament.groups.Count - 1].matches[0].chasing.team.ID != TournamentData.saveData.tournament.GetMyTeam().team.ID &&
                        TournamentData.saveData.tournament.groups[TournamentData.saveData.tournament.groups.Count - 1].matches[0].defending.team.ID != TournamentData.saveData.tournament.GetMyTeam().team.ID)
                    {
                        TournamentData.saveData.tournament.groups[TournamentData.saveData.tournament.groups.Count - 1].matches[0].AutoplayMatch();
                    }
                    else
                    {
                        LoopThrough();
                    }
                }
                
            }
        }
    }
}
