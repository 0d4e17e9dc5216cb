using UnityEngine;

/// <summary>
/// Referees the match in play: the unique id its XP entries carry, and the celebrations a batter
/// has earned (set by Batter at fifty and at each hundred).
/// </summary>
public class MatchReferee : MonoBehaviour
{
    public string matchUniqueId = System.DateTime.Now.Ticks.ToString();
    public bool batterCelebrate_HalfCentury;
    public bool batterCelebrate_Century;
}
