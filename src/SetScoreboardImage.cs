/*
 * On each enable, gives this renderer the scoreboard material for the current match's tournament:
 * the first entry with an equal tournamentName, else the first entry with an empty name, else no
 * change.
 */
using System;
using UnityEngine;

public class SetScoreboardImage : MonoBehaviour
{
    public ScoreboardMaterial[] scoreboardMaterials;
	// Use this for initialization
	void OnEnable () {
        foreach (ScoreboardMaterial m in scoreboardMaterials)
        {
            if (MatchData.match != null && m != null && MatchData.match.tournamentName.Equals(m.tournamentName))
            {
                GetComponent<MeshRenderer>().sharedMaterial = m.material;
                return;
            }
        }
        foreach (ScoreboardMaterial m in scoreboardMaterials)
        {
            if (m.tournamentName == string.Empty)
            {
                GetComponent<MeshRenderer>().sharedMaterial = m.material;
                return;
            }
        }
	}
}

/// <summary>
/// Serializable so material and tournament-name pairs can be edited as an inspector array.
/// </summary>
[System.Serializable]
public class ScoreboardMaterial
{
    public Material material;
    public string tournamentName;
}
