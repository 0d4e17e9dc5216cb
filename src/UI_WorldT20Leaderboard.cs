using GooglePlayGames;
using UnityEngine;

/// <summary>
/// The World T20 2016 batters leaderboard: loads its scores from Google Play and shows each in a copy
/// of the (inactive) row prototype.
/// </summary>
public class UI_WorldT20Leaderboard : MonoBehaviour
{
    public UI_WorldT20BatterStats rowPrototype;

    void Start()
    {
        PlayGamesPlatform.Instance.LoadScores(GPGStr.leaderboard_WorldT20Batters, delegate (PlayGamesScore[] scores) {
            foreach (PlayGamesScore score in scores)
            {
                UI_WorldT20BatterStats row = Instantiate(rowPrototype);
                row.transform.SetParent(transform);
                row.gameObject.SetActive(true);
                row.SetData(PlayGamesPlatform.Instance.GetUserDisplayName(), score);
            }
        });
    }
}
