/*
 * Holds a cricket team's roster and derives team ratings from it, with a Unity component that
 * loads the roster from a comma-separated text asset. Team.Load builds a fresh TeamInfo, reads the
 * name, ID, keeper and cost from the "Name" line, and optionally reads player IDs from the
 * "BattingOrder" line. It then turns each ID into a Cricketer through
 * DownloadTeamsData.MakeCricketer and caches the batting and bowling skill. When Load(true) is
 * used, LoadPlayerIDs must be called first, because LoadCricketers reads cricketersID.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

[System.Serializable]
public class TeamInfo {

	public int ID;
	public string name;
	public int cost = 300;
	public List<Cricketer> cricketers;
	public int keeperID;

	public float battingSkill = 100;
	public float bowlingSkill = 100;

	public TeamInfo()
	{
		
	}

	public int GetOvr()
	{
		return Mathf.FloorToInt(CalculateOverall());
	}

	public int GetBatOvr()
	{
		return Mathf.FloorToInt(CalculateBattingSkill());
	}

	public int GetBowlOvr()
	{
		return Mathf.FloorToInt(CalculateBowlingSkill());
	}

	internal List<DCricketer> GetDCricketers()
	{
		List<DCricketer> dCricketers = new List<DCricketer>();
		foreach (Cricketer c in cricketers)
		{
			// The cricketer's id is used as the lookup index, so the result keeps roster order.
			dCricketers.Add(DCricketer.GetByIndex(c.id));
		}
		return dCricketers;
	}

	#region

	/// <summary>
	/// Averages the batting ratings of the best seven of the first eleven cricketers, so the roster
	/// must hold at least eleven. For example, top seven ratings summing to 560 give 80. Sorting
	/// happens on a separate list, so info.cricketers keeps its order.
	/// </summary>
	public float CalculateBattingSkill()
	{
		float value = 0;
		List<Cricketer> sortList = new List<Cricketer>();
		for (int i = 0; i < 11; i++)
		{
			sortList.Add(cricketers[i]);
		}
		List<Cricketer> clonedCricketers = ObjectCopier.Clone(sortList);
		clonedCricketers.Sort(
			delegate(Cricketer x, Cricketer y)
			{
	            return y.GetBattingOvr().CompareTo(x.GetBattingOvr());
	        }
    	);

		for (int i = 0; i < 7; i++)
		{
			value += clonedCricketers[i].GetBattingOvr();
		}
		value = value / 7f;
		battingSkill = value;
		return battingSkill;
	}

	/// <summary>
	/// Uses the same scheme for bowling, averaging the best six of the first eleven.
	/// </summary>
	public float CalculateBowlingSkill()
	{
		float value = 0;
		List<Cricketer> sortList = new List<Cricketer>();
		for (int i = 0; i < 11; i++)
		{
			sortList.Add(cricketers[i]);
		}
		List<Cricketer> clonedCricketers = ObjectCopier.Clone(sortList);
		clonedCricketers.Sort(
			delegate(Cricketer x, Cricketer y)
			{
	            return y.GetBowlingOvr().CompareTo(x.GetBowlingOvr());
	        }
    	);

		for (int i = 0; i < 6; i++)
		{
			value += clonedCricketers[i].GetBowlingOvr();
		}
		value = value / 6f;
		bowlingSkill = value;
		return bowlingSkill;
	}

	/// <summary>
	/// Recomputes both skills on each call, which also refreshes the cached fields. GetOvr floors
	/// the mean, so skills of 80 and 71 give 75.5, floored to 75.
	/// </summary>
	internal float CalculateOverall()
	{
		return (CalculateBattingSkill() + CalculateBowlingSkill()) / 2f;
	}

	#endregion

	public override string ToString()
	{
		return name;
	}
}

[System.Serializable]
public class Team : MonoBehaviour {

	public TeamInfo info;

	private List<int> cricketersID;
	public TextAsset teamDataFile;

	public Material logo;
	public Sprite logoSprite;
	public Material kit;
	public Color kitNameColour;
	public Color kitPrimaryColor;
	public Color kitSecondaryColor;

	private bool hasLoaded;

	/// <summary>
	/// Load team data
	/// </summary>
	/// <param name="dontLoadPlayerData">Should only be true if the save file is loading the players</param>
	public void Load(bool dontLoadPlayerData = false)
	{
		info = new TeamInfo();
		LoadTeamDataFromFile();
		if (!dontLoadPlayerData)
		{
			LoadPlayerDataFromFile();
		}
		LoadCricketers();
		info.CalculateBattingSkill();
		info.CalculateBowlingSkill();
	}

	public Cricketer GetPlayer(int indexInTeam)
	{
		return info.cricketers[indexInTeam];
	}

	public Cricketer GetPlayerFromID(int playerID)
	{
		return info.cricketers.Find(r => r.id == playerID);
	}

	public void LoadPlayerIDs(List<int> ids)
	{
		cricketersID = ids;
	}

	void LoadPlayerDataFromFile()
	{
		cricketersID = new List<int>();
		if (teamDataFile)
		{
			// Each line's first comma field names the kind of line.
			string[] textLines = teamDataFile.text.Split("\n"[0]);
			for (int i = 0; i < textLines.Length; i++)
			{
				string[] lineArray = textLines[i].Split(","[0]);
				if (lineArray[0] == "BattingOrder")
				{
					for (int j = 1; j < lineArray.Length; j++)
					{
						// Every field after the label is a player ID, and a non-numeric field
						// makes Convert.ToInt32 throw.
						cricketersID.Add(System.Convert.ToInt32(lineArray[j].Trim()));
					}
				}
			}
		}
	}

	void LoadTeamDataFromFile()
	{
		if (teamDataFile)
		{
			string[] textLines = teamDataFile.text.Split("\n"[0]);
			for (int i = 0; i < textLines.Length; i++)
			{
				string[] lineArray = textLines[i].Split(","[0]);
				if (lineArray[0] == "Name")
				{
					info.name = lineArray[1].Trim();
					// Fields alternate label and value, so the values sit at indices 1, 3, 5 and
					// 7.
					info.ID = System.Convert.ToInt32(lineArray[3].Trim());
					info.keeperID = System.Convert.ToInt32(lineArray[5].Trim());
					info.cost = System.Convert.ToInt32(lineArray[7].Trim());
				}
			}
		}
	}

	void LoadCricketers()
	{
		info.cricketers = new List<Cricketer>();
		for (int i = 0; i < cricketersID.Count; i++)
		{
			info.cricketers.Add(DownloadTeamsData.MakeCricketer(cricketersID[i]));
		}
	}

	public override string ToString()
	{
		return info.name;
	}

	/// <summary>
	/// Unlike the skill calculations, this reorders the roster itself, putting the highest batting
	/// rating first.
	/// </summary>
	internal void SortPlayers()
	{
		info.cricketers.Sort(
			delegate(Cricketer a, Cricketer b)
			{
	            return b.GetBattingOvr().CompareTo(a.GetBattingOvr());
	        }
    	);
	}
}
