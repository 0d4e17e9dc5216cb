using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists a side's batting, a row a batter in order ("First LAST c Fielder b Bowler 34 (27)", "not
/// out" or only the name for one who did not bat), and the total with wickets.
/// </summary>
public class ScorecardListBatting : MonoBehaviour
{
    public BattingStats batting;
    public Text[] rows;
    public Text total;

    public void Trigger()
    {
        for (int i = 0; i < rows.Length; i++)
        {
            Batter b = i < batting.batters.Count ? batting.batters[i] : null;
            rows[i].text = b == null ? string.Empty : b.wicketTaker != null ? b.ToString()
                : b.GetName(false, 0) + " " + b.GetName(false, 1).ToUpper() + (b.ballsFaced > 0 ? " not out " + b.PrintStats() : string.Empty);
        }
        if (total) total.text = batting.CalculateTotalScore() + "/" + batting.wicketsFallen;
    }
}
