/*
 * On Start, if the saved tournament is complete, deactivates every hide object and activates every
 * show object; otherwise both sets are left unchanged.
 */
using UnityEngine;

public class ShowHideWorldChampionsFinished : MonoBehaviour
{
    public GameObject[] hide, show;

    void Start()
    {
        if (TournamentData.saveData.tournament.tournamentComplete)
        {
            foreach (GameObject g in hide)
            {
                g.SetActive(false);
            }
            foreach (GameObject g in show)
            {
                g.SetActive(true);
            }
        }
    }
}
