/*
 * Tracks one batter's innings: runs, balls faced, boundaries, confidence and how they were
 * dismissed. The running score is kept as a string, the keys22 prefix followed by the number;
 * SetScore writes it and GetScore strips the prefix and parses the rest. ScoreRuns stores the new
 * total first and then calls StatisticsUpdate, which works out milestones by comparing the score
 * before and after the runs. Out, ScoreRuns and StatisticsUpdate also update PlayerData statistics
 * and achievements, add XP entries to the current match, and send analytics and leaderboard
 * events.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using UnityEngine.Cloud.Analytics;

[System.Serializable]
public class Batter : CricketPlayer
{
	/// <summary>
	/// GetScore reads this field only when scoreVal is empty and has not yet been rebuilt; SetScore
	/// never writes it.
	/// </summary>
	public int score;
    public int ballsFaced;
    public WicketType howOut;
    public Cricketer wicketTaker;
    public Cricketer secondaryWicketTaker;		// For caught bowler, stumped keeper

	/// <summary>
	/// Kept between 0 and 100 by BallMissed and ChangeConfidence; the constructor starts it at no
	/// more than 80.
	/// </summary>
	public float confidence;

	public int fours;
	public int sixes;

    /// <summary>
    /// Counts consecutive fours and sixes for this batter; any other scoring call resets it to
    /// zero.
    /// </summary>
    private int boundaryStreak;

    /// <summary>
    /// When false, EndBall sets it to true on the next legal ball instead of counting that ball.
    /// </summary>
    public bool hasFacedBall;

	// Anti-leak variable
	public string scoreVal = string.Empty;
	public string keys = "u9i23de123r197as";
	/// <summary>
	/// Makes the rebuild from the score field in GetScore happen at most once.
	/// </summary>
	public bool overridestring;


    #region constructor
    public Batter () {}
	public Batter (TeamInfo t, Cricketer c)
	{
		myTeam = t;
		myCricketer = c;
		SetScore (0);
		ballsFaced = 0;
		// A composure of 75 gives 80 × 0.75 = 60.
		confidence = 80f * (c.bat_skillComposure / 100f);
		boundaryStreak = 0;
        hasFacedBall = true;	// For escape bug fix
	}
	#endregion constructor

    #region keys
    /// <summary>
    /// SetScore and scorekey put this prefix in front of the score; scorevalwithoutkey drops
    /// exactly 16 characters, which is this prefix's length.
    /// </summary>
    public static string keys22 = "u9i23de123r197as";
    #endregion

    #region Set Gets
    /// <summary>
    /// If scoreVal is null or empty and has not been rebuilt yet, it is rebuilt once from the score
    /// field; the keys22 prefix is then removed and the rest is parsed. Any text that is not a
    /// number after the first 16 characters makes int.Parse throw.
    /// </summary>
    public int GetScore()
	{		
		if (!overridestring &&  (scoreVal == string.Empty || scoreVal == null || scoreVal.Length < 1)){
			scoreVal = scorekey;
			overridestring = true;
		}
		return scorevalwithoutkeyint;
	}
	
	public void SetScore(int value){
		scoreVal = keys22 + value.ToString();
	}
	
	private string scorekey{
		get{
			return keys22 + score.ToString();	
		}
	}
	
	private string scorevalwithoutkey{
		get{
			return scoreVal.Substring(16);
		}
	}
	
	private int scorevalwithoutkeyint{
		get{
			return int.Parse(scorevalwithoutkey);
		}
	}	
	#endregion keys
	
    #region Methods
    /// <summary>
    /// A null whoElse leaves any earlier secondaryWicketTaker in place.
    /// </summary>
    public void Out(WicketType how, Cricketer who, Cricketer whoElse, MatchReferee referee) {
        howOut = how;
        wicketTaker = who;
        if (whoElse != null) {
            secondaryWicketTaker = whoElse;
        }

        // A score modulo 50 of 49, above 48, matches 49, 99, 149 and so on. For example, 99 % 50 =
        // 49.
        PlayerData.SetAchievement(!PlayerData.ach.hasGotOutFor49or99 && GetScore() % 50 == 49 && GetScore() > 48, GPGStr.ach_hasGotOutFor49or99, 100d, delegate (bool success) {
            PlayerData.ach.hasGotOutFor49or99 = true;
            MatchData.match.accumulatedXP.Add(new XPAccumulate(10, "Achievements", referee.matchUniqueId, 5));
        });
        if (GetScore() == 0) {
			PlayerData.statistics.ducks ++;
			MatchData.match.accumulatedXP.Add(new XPAccumulate(-5, "Ducks", referee.matchUniqueId, 0));
		}
		
		Dictionary<string, object> eventParams = new Dictionary<string, object> { { "batterID", myCricketer.id }, { "batterScore", GetScore() }, { "ballsFaced", ballsFaced }, { "howOut", howOut.ToString() } };
		UnityAnalytics.CustomEvent("batterOut", eventParams);

		eventParams = new Dictionary<string, object>() { { "bowlerID", wicketTaker.id }, { "howOut", howOut.ToString() } };
		UnityAnalytics.CustomEvent("wicketTaken", eventParams);
        if (GoogleAnalyticsV4.instance != null) {
            GoogleAnalyticsV4.instance.LogEvent("Batter_Out", howOut.ToString(), "Score", GetScore());
        }
    }

    /// <summary>
    /// A wide adds nothing to ballsFaced.
    /// </summary>
    public void EndBall(bool lastBallWide) {
        if (!lastBallWide) {
            if (hasFacedBall) {
                ballsFaced++;
            } else {
                hasFacedBall = true;
            }
        }
    }

    /// <summary>
    /// The score must be stored before StatisticsUpdate runs, because that method treats GetScore()
    /// - runs as the score before this ball.
    /// </summary>
    public void ScoreRuns(int runs, MatchReferee referee) {
        if (runs == 6) {
            sixes++;
        } else if (runs == 4) {
            fours++;
        }

        SetScore(GetScore() + runs);
        StatisticsUpdate(runs, referee);
        ChangeConfidence(runs);
    }

    /// <summary>
    /// Each miss costs 2 points, with a floor of 0.
    /// </summary>
    public void BallMissed() {
        confidence -= 2f;
        confidence = Mathf.Max(confidence, 0f);
    }

    /// <summary>
    /// Two, three or five runs give +8. Zero or negative runs still give +2. For example, 95 plus a
    /// six gives 115, which is capped at 100.
    /// </summary>
    public void ChangeConfidence(int runs) {
        if (runs == 6) {
            confidence += 20f;
        } else if (runs == 4) {
            confidence += 14f;
        } else if (runs > 1) {
            confidence += 8f;
        } else if (runs == 1) {
            confidence += 5f;
        } else {
            confidence += 2f;
        }

        confidence = Mathf.Min(confidence, 100f);
    }

	void StatisticsUpdate (int runs, MatchReferee referee)
	{
		if (runs == 6) {
			PlayerData.statistics.overallSixes ++;
			boundaryStreak ++;
			MatchData.match.accumulatedXP.Add(new XPAccumulate(3, "Sixes", referee.matchUniqueId, 1));

			Dictionary<string, object> eventParams = new Dictionary<string, object> { { "batterID", myCricketer.id }};
			UnityAnalytics.CustomEvent("six", eventParams);
		} else if (runs == 4) {
			PlayerData.statistics.overallFours ++;
			boundaryStreak ++;
			MatchData.match.accumulatedXP.Add(new XPAccumulate(2, "Fours", referee.matchUniqueId, 1));
		} else {
			boundaryStreak = 0;
		}

		if (boundaryStreak > PlayerData.statistics.biggestBoundaryStreak) {
			PlayerData.statistics.biggestBoundaryStreak = boundaryStreak;
			PlayerData.statistics.biggestBoundaryStreakCricketer = GetCricketer ().id;
		}


		// A milestone counts when this ball crosses it. For example, 48 + 4 runs gives 44 < 50 and
		// 52 >= 50. Because of else-if, only one of the fifty, century or later branches can fire
		// per call.
		if ((GetScore () - runs < 50 && GetScore () >= 50)) {
			// Half Century
			PlayerData.statistics.fifties ++;
			// A value of 0 means no fastest fifty has been recorded yet. The stored ball count
			// adds one for the scoring ball, which is not yet in ballsFaced.
			if ( PlayerData.statistics.fastestFifty > ballsFaced || PlayerData.statistics.fastestFifty == 0) {
				PlayerData.statistics.fastestFifty = ballsFaced + 1;
				PlayerData.statistics.fastestFiftyCricketer = GetCricketer().id;
			}
			MatchData.match.accumulatedXP.Add(new XPAccumulate(10, "Half-century", referee.matchUniqueId, 5));

			PlayerData.SetAchievement(!PlayerData.ach.hasFifty, GPGStr.ach_Fifty, 100d, delegate (bool success) {
				PlayerData.ach.hasFifty = true;
				MatchData.match.accumulatedXP.Add(new XPAccumulate(25, "Achievements", referee.matchUniqueId, 5));
			});

			referee.batterCelebrate_HalfCentury = true;
		} else if ((GetScore () - runs < 100 && GetScore () >= 100)){
			// Century
			PlayerData.statistics.fifties --;
			PlayerData.statistics.centuries ++;
			if ( PlayerData.statistics.fastestCentury > ballsFaced || PlayerData.statistics.fastestCentury == 0) {
				PlayerData.statistics.fastestCentury = ballsFaced + 1;
				PlayerData.statistics.fastestCenturyCricketer = GetCricketer().id;
			}
			MatchData.match.accumulatedXP.Add(new XPAccumulate(20, "Century", referee.matchUniqueId, 10));
			
			PlayerData.SetAchievement(!PlayerData.ach.hasCenturion, GPGStr.ach_Centurion, 100d, delegate (bool success) {
				PlayerData.ach.hasCenturion = true;
				MatchData.match.accumulatedXP.Add(new XPAccumulate(50, "Achievements", referee.matchUniqueId, 10));
			});
			// This achievement also needs the cricketer's batting rating to be 90 or more.
			PlayerData.SetAchievement(!PlayerData.ach.hasStarCenturion && myCricketer.GetBattingOvr() >= 90, GPGStr.ach_StarCenturion, 100d, delegate (bool success) {
				PlayerData.ach.hasStarCenturion = true;
				MatchData.match.accumulatedXP.Add(new XPAccumulate(65, "Achievements", referee.matchUniqueId, 5));
			});
			
			referee.batterCelebrate_Century = true;
		} else {
			// Every further 50 from 150 up to 1050 only triggers the century celebration. For
			// example, 148 + 4 = 152 crosses 150.
			for (int i = 150; i < 1100; i += 50) {
				if (GetScore () - runs < i && GetScore () >= i) {
					referee.batterCelebrate_Century = true;
				}
			}
		}


		// The career best is updated the moment it is passed, while the innings is still going,
		// not only when it ends.
		if (PlayerData.statistics.highestScore < GetScore ()) {
			
			PlayerData.statistics.highestScore = GetScore ();
			PlayerData.statistics.highestScoreBalls = ballsFaced + 1;
			PlayerData.statistics.highestScoreCricketer = GetCricketer ().id;

            // Leaderboard scores are reported only for this one tournament name, and only when the
            // difficulty is not Easy.
            if (MatchData.match.tournamentName == "Cricket World Championship 2015" && MatchData.match.difficulty != Match.DifficultyMode.Easy) {
                PlayGamesPlatform.Instance.ReportScore(GetScore(), GPGStr.leaderboard_CWC_HighestBatterScore, GetCricketer().PrefName() + "-" + (ballsFaced + 1), delegate (bool success) { });
                PlayerData.SetLeaderboard(true, GetScore(), GPGStr.leaderboard_CWC_HighestBatterScore, delegate (bool success) { });
            }

            MatchData.match.accumulatedXP.Add(new XPAccumulate(10, "Highest batter score", referee.matchUniqueId, 0));
			
		}

        if (MatchData.match.tournamentName == "World T20 2016") {
            if (MatchData.match.difficulty == Match.DifficultyMode.Legend) {
                if (PlayerData.statistics.highestScore_WorldT202016 < GetScore()) {
                    PlayerData.statistics.highestScore_WorldT202016 = GetScore();
                    PlayerData.statistics.highestScoreCricketer_WorldT202016 = GetCricketer().id;
                    PlayerData.statistics.highestScoreBalls_WorldT202016 = ballsFaced + 1;
                    PlayerData.statistics.highestScoreTeam_WorldT202016 = MatchData.match.GetInning().teamBatting.ID;

                    Debug.Log("Highscore for individual batter / " + GetScore() + " / " + GetCricketer().FullName() + " / " + ballsFaced);

                    if (GoogleAnalyticsV4.instance != null) {
                        GoogleAnalyticsV4.instance.LogEvent("Match", "World T20 2016", "High Score", GetScore());
                    }
                }

                // Only scores above the server-set threshold are reported. The score's tag joins
                // cricketer id, balls, team id, fours, sixes and difficulty with hyphens.
                if ( GetScore() > ServerSettings.GetInt(ServerSettings.BATTERHIGHSCORETHRESHOLD)) {
                    PlayGamesPlatform.Instance.ReportScore(GetScore(), GPGStr.leaderboard_WorldT20Batters, GetCricketer().id + "-" + (ballsFaced + 1) + "-" + MatchData.match.GetInning().teamBatting.ID + "-" + fours + "-" + sixes + "-" + MatchData.match.difficulty.ToString(), delegate (bool success) { });
                }
            }
        } else if (MatchData.match.tournamentName == "IPL2016" && MatchData.match.difficulty == Match.DifficultyMode.Legend) {
            if (PlayerData.statistics.highestScore_IPL2016 < GetScore()) {
                PlayerData.statistics.highestScore_IPL2016 = GetScore();
                PlayerData.statistics.highestScoreCricketer_IPL2016 = GetCricketer().id;
                PlayerData.statistics.highestScoreBalls_IPL2016 = ballsFaced + 1;
                PlayerData.statistics.highestScoreTeam_IPL2016 = MatchData.match.GetInning().teamBatting.ID;

                Debug.Log("Highscore for individual batter / " + GetScore() + " / " + GetCricketer().FullName() + " / " + ballsFaced);

                if (GoogleAnalyticsV4.instance != null) {
                    GoogleAnalyticsV4.instance.LogEvent("Match", "IPL 2016", "High Score", GetScore());
                }
            }

            if (GetScore() > ServerSettings.GetInt(ServerSettings.BATTERHIGHSCORETHRESHOLD)) {
                PlayGamesPlatform.Instance.ReportScore(GetScore(), GPGStr.leaderboard_IPL2016Batters, GetCricketer().id + "-" + (ballsFaced + 1) + "-" + MatchData.match.GetInning().teamBatting.ID + "-" + fours + "-" + sixes + "-" + MatchData.match.difficulty.ToString(), delegate (bool success) { });
            }
        }
	}
    #endregion

    #region ToString
    public override string ToString()
	{
		// Format is "First LAST c Fielder b Bowler 34 (27)". The score part appears only once at
		// least one ball has been faced, the dismissal part also only once the batter is out.
		return GetName(false, 0) + " " + GetName(false, 1).ToUpper() + " " + (ballsFaced > 0 && wicketTaker != null ? (howOut == WicketType.Caught ? "c " + secondaryWicketTaker.PrefName() : string.Empty) + " b " + wicketTaker.PrefName() : " ") + (ballsFaced > 0 ? " " + GetScore () + " (" + ballsFaced + ")" : string.Empty);
	}

	internal string PrintStats ()
	{
		// For example, "34 (27)" means 34 runs from 27 balls.
		return GetScore () + " (" + ballsFaced + ")";
	}
	#endregion ToString

}
