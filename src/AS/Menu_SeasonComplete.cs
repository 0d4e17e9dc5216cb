/*
 * Plays the celebration animation on open, and after 5.5 seconds slides the Continue button into
 * its resting place. Continue closes the popup.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace AS
{

    public class Menu_SeasonComplete : MenuGroup
    {
        public UI_Button btnContinue;
        public Animation animationCelebration;

        private Vector3 btnLocalX;

        internal override void Setup(bool hideGameObject)
        {
            // The resting position is read once at setup, before the base setup, so that each open
            // can reset the button before tweening.
            btnLocalX = btnContinue.transform.localPosition;
            base.Setup(hideGameObject);
        }

        public override void Open(params object[] parameters)
        {
            base.Open(parameters);

            btnContinue.onClick.RemoveAllListeners();
            btnContinue.onClick.AddListener(() => { MenuSystemController.Instance.menuSystem.ClosePopupMenu(false, true, true); });

            animationCelebration.Play(PlayMode.StopAll);
            btnContinue.transform.localPosition = btnLocalX;

            // From(true) makes the 200 relative, so the button starts 200 units right of rest and
            // eases back over one second.
            btnContinue.transform.DOLocalMoveX(200, 1f).From(true).SetEase(Ease.InOutCubic).SetDelay(5.5f);
        }
    }
}
