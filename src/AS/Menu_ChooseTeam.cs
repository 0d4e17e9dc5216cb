/*
 * Lets a new career pick its team from the league named "Campaign". Open clears old cards and
 * clones one select button per team, each reporting its team ID back to SelectTeam. Picking a team
 * shows it in the preview card, stores its ID and reveals Continue. Continue's Finish hands the ID
 * to the career-creation step and closes the menu.
 */
using UnityEngine;
using AS.Serialization;
using UnityEngine.UI;

namespace AS
{
    public class Menu_ChooseTeam : MenuGroup
    {
        public Transform cardsParent;
        public UI_ButtonTeamSelect btnSelectTeamPrototype;
        public UI_Button btnContinue;
        public UI_ButtonTeamSelect selectedTeam;

        private int chosenTeamID;

        public override void Open(params object[] parameters)
        {

            base.Open(parameters);
            // No way out but Continue, so the back key does nothing.
            SetBackButtonFunction(() => { });
            foreach (Transform tfm in cardsParent)
            {
                if (tfm != btnSelectTeamPrototype.transform)
                {
                    Destroy(tfm.gameObject);
                }
            }

            // Continue stays hidden until a team is picked, so Finish cannot run before a choice
            // is made.
            btnContinue.gameObject.SetActive(false);
            btnContinue.onClick.RemoveAllListeners();
            btnContinue.onClick.AddListener(() => { Finish(); });

            btnSelectTeamPrototype.gameObject.SetActive(true);

            League campaignLeague = MasterList.masterList.GetLeagueFromName("Campaign");

            for (int i = 0; i < campaignLeague.teams.Count; i++)
            {
                UI_ButtonTeamSelect teamButton = Instantiate(btnSelectTeamPrototype);
                teamButton.transform.SetParent(cardsParent.transform);
                teamButton.transform.localPosition = Vector3.zero;
                teamButton.transform.localScale = Vector3.one;
                teamButton.transform.localRotation = Quaternion.identity;

                teamButton.Setup(MasterList.GetTeam(campaignLeague.teams[i].info.ID), (teamID) => { SelectTeam(teamID); });
            }

            btnSelectTeamPrototype.gameObject.SetActive(false);
            selectedTeam.gameObject.SetActive(false);
        }

        void SelectTeam(int teamID)
        {
            btnContinue.gameObject.SetActive(true);

            selectedTeam.gameObject.SetActive(true);
            selectedTeam.Setup(MasterList.GetTeam(teamID),null);

            chosenTeamID = teamID;
        }

        void Finish()
        {
            MenuSystemController.Instance.AM_CreateNewCareerComplete(chosenTeamID);
            // Calls base.Close directly because this class's own Close override does nothing.
            base.Close();
        }

        /// <summary>
        /// Left empty so close requests from elsewhere leave the team picker open; only Finish
        /// closes it.
        /// </summary>
        public override void Close()
        {
        }
    }
}
