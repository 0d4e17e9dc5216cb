/*
 * Shows one batter's leaderboard line, with username, cricketer name, runs and balls, strike rate
 * and team logo. SetData decodes a Google Play Games score and its dash-separated metadata, and
 * passes the result to SetValues. SetValues stores the stats and starts a coroutine that fills the
 * UI after a short wait. The cricketer shown is rebuilt from the stored cricketer ID, not taken
 * from the object that was passed in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_WorldT20BatterStats : MonoBehaviour {
	public Text username;
	public Text firstname;
	public Text lastname;
	public Text score;
	public Text strikerate;
	public Image teamLogo;
	public GameObject batterObject;

	public TeamChooseDisplay teamChoose;
	
	public LeaderboardBatterStatObject thisGuyStats;
	
	/// <summary>
	/// teamChoose is taken from this GameObject only when that component exists, and the coroutine
	/// later assigns to it.
	/// </summary>
	void Start () {
		if (GetComponent<TeamChooseDisplay> ()) {
			teamChoose = GetComponent<TeamChooseDisplay> ();
		}
	}
	
	public void SetValues(string _username, Cricketer cricketer, int runs, int balls, int teamID, Match.DifficultyMode difficulty, int teamAgainst) {
		thisGuyStats = new LeaderboardBatterStatObject (_username, cricketer, runs, balls, teamID, difficulty, teamAgainst);
		Debug.Log ("SetValues : " + _username);
		StartCoroutine(WaitThenApplyValues (thisGuyStats));
		
	}
	
	IEnumerator WaitThenApplyValues(LeaderboardBatterStatObject stats) {
		Debug.Log ("WAit then apply values : " + stats.username);
		
		yield return null;
		// The wait lasts one frame plus 0.1 seconds before any text is written.
		yield return new WaitForSeconds (0.1f);
		Debug.Log ("WAit then apply values : " + stats.username);
		Cricketer c = DownloadTeamsData.MakeCricketer (stats.cricketerID);
		if (username != null)
			username.text = stats.username;
		if (firstname != null)
			firstname.text = c.firstName;
		if (lastname != null)
			lastname.text = c.lastName;
		if (score != null)
			score.text = stats.runs + " (" + stats.balls + ")";
			
		if(strikerate != null) {
			if(stats.balls > 0) {
				// This is runs per 100 balls. For example, 45 runs off 30 balls gives "S/R:
				// 150.00"; with zero balls the field is cleared instead of dividing by zero.
				strikerate.text = "S/R: " + ((float)stats.runs/(float)stats.balls * 100f).ToString("0.00");
			}
			else {
				strikerate.text = string.Empty;
			}
		}
		
		Team t = MasterList.GetTeam (stats.teamID);
		if (teamLogo != null && t != null) {
			teamLogo.sprite = t.logoSprite;
			// Multiplying white by 0.64 dims all four channels, alpha included.
			teamLogo.color = Color.white * 0.64f;
			teamChoose.team = t;
			if(batterObject != null)
				batterObject.SetActive(true);
		}
		
		yield return null;
	}

    internal void SetData(string userName, GooglePlayGames.PlayGamesScore playerScore)
    {
		Debug.Log ("SetData : " + userName);
		// A null score leaves the row untouched.
		if (playerScore != null) {
			string metaData = playerScore.metaData;
			int value = (int)playerScore.value;
			// The metadata reads "ordinal-balls-teamId[-difficulty[-theirTeam]]". With fewer than three
			// fields, nothing is shown.
			string[] splits = metaData.Split ("-" [0]);
			// Split always returns at least one element, so index 0 is present even when there are
			// no dashes.
			string ordinal = splits [0];
			string balls = splits.Length > 1 ? splits [1] : string.Empty;

			string teamId = "1";
			if (splits.Length > 2) {
				teamId = splits [2];
				int intBalls = 0;
				int.TryParse (balls, out intBalls);
				int intordinal = 1;
				int.TryParse (ordinal, out intordinal);
				int intTeamId = 1;
				int.TryParse (teamId, out intTeamId);
				Match.DifficultyMode difficulty = Match.DifficultyMode.Legend;
				if (splits.Length > 3) {
					// Enum.Parse takes either an enum member name or a numeric string.
					difficulty = (Match.DifficultyMode)System.Enum.Parse (typeof(Match.DifficultyMode), splits [3]);
				}
				// Without a fifth field, the opposing team defaults to the player's own team. For
				// example, "12-30-4" gives ordinal 12, 30 balls, team 4, Legend difficulty and
				// opponent 4.
				int theirTeam = intTeamId;
				if (splits.Length > 4) {
					int.TryParse (splits [4], out theirTeam);
				}
				
				Cricketer cricketer = DownloadTeamsData.MakeCricketer (intordinal);
				// The score value is passed as runs, and the metadata balls field as balls.
				if (cricketer != null)
				SetValues (userName, cricketer, value, intBalls, intTeamId, difficulty, theirTeam);

			}
			else {
				return;
			}
		}
    }
}
