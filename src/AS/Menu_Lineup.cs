/*
 * Pre-match lineup screen. Focus shows the player's squad and team beside the opponent from
 * Campaign.theirTeamTeam, then slides in Continue, which loads the match scene.
 */
using UnityEngine;
using DG.Tweening;

namespace AS
{
    public class Menu_Lineup : MenuGroup
    {

        public UI_CampaignSquadOverview myTeam, theirTeam;
        public UI_TeamInfo teamInfo;
        public UI_TeamInfo theirTeamInfo;
        public UI_Button btnContinue;
        private Vector3 btnLocalX;

        internal override void Setup(bool hideGameObject)
        {
            // The resting position is cached once. Focus restores it before each tween, so the
            // slide always ends at the same spot.
            btnLocalX = btnContinue.transform.localPosition;
            base.Setup(hideGameObject);
        }

        public override void Open(params object[] parameters)
        {
            base.Open(parameters);
            // No way out but Continue, so the back key does nothing.
            SetBackButtonFunction(() => { });
        }

        public override void Focus()
        {
            Team theirTeam = Campaign.theirTeamTeam;

            myTeam.Setup(CC.Campaign.squad.GetDCricketers());
            teamInfo.Setup(CC.Campaign.GetTeam());

            this.theirTeam.Setup(theirTeam.info.GetDCricketers());
            theirTeamInfo.Setup(theirTeam);

            btnContinue.transform.localPosition = btnLocalX;
            // From(true) makes the move relative and reversed. The button starts 200 units right
            // of btnLocalX and slides back over 1 second, after a 1.5-second delay.
            btnContinue.transform.DOLocalMoveX(200, 1f).From(true).SetEase(Ease.InOutCubic).SetDelay(1.5f);

            btnContinue.onClick.RemoveAllListeners();
            btnContinue.onClick.AddListener(() =>
            {
                CC.Campaign.GoToMatchScene();
            });

            base.Focus();
        }
    }
}
