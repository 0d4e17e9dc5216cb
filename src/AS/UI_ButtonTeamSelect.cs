/*
 * Team picker button: Setup shows a team's logo and name, and a click passes that team's ID to the
 * given callback, if one was given.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;


namespace AS
{
    public class UI_ButtonTeamSelect : Button
    {
        public Text txtTeamName;
        public Image imgTeam;

        int teamID;

        public void Setup(Team team, Action<int> teamSelect)
        {
            imgTeam.sprite = team.logoSprite;
            txtTeamName.text = team.info.name;

            // The ID is kept in a field, so a click reports the team from the latest Setup.
            teamID = team.info.ID;

            /* set click */
            onClick.RemoveAllListeners();
            onClick.AddListener(delegate { if (teamSelect != null) teamSelect(teamID); });
        }

    }
}
