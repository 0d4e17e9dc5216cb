using UnityEngine;

/// <summary>
/// The fielding side; dresses its fielders in a team's kit with the names of its cricketers.
/// </summary>
public class PickClosestFielder : MonoBehaviour
{
    public Renderer[] fielderKits;
    public TextMesh[] kitNames;

    public void SetKitNamesFromTeam(int teamID)
    {
        Team team = MasterList.GetTeam(teamID);
        for (int i = 0; i < fielderKits.Length; i++)
        {
            fielderKits[i].material = team.kit;
        }
        for (int i = 0; i < kitNames.Length; i++)
        {
            Cricketer c = team.info.cricketers[i % team.info.cricketers.Count];
            kitNames[i].text = c.lastName.ToUpper() + "\n" + c.kitNumber;
        }
    }
}
