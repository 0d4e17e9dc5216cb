/*
 * On Start, passes the tournament winner's team ID to the captain's kit-name setter.
 */
using UnityEngine;

public class SetFielderKitsFromWinner : MonoBehaviour {

    public PickClosestFielder captain;

	// Use this for initialization
	void Start () {
        captain.SetKitNamesFromTeam(TournamentData.saveData.tournament.tournamentWinner.team.ID);
	}
}
