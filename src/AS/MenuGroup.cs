using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace AS
{
    /// <summary>
    /// Base of every menu and popup. The MenuSystem opens, focuses and closes it; its items slide in on
    /// opening, and the back key presses its back button while it has focus.
    /// </summary>
    public class MenuGroup : MonoBehaviour
    {
        /// <summary>
        /// Slide-in of the items (the children): how far to the side each starts, how long the first
        /// takes and how much longer each further one takes; a multiplier above 0 scales those times.
        /// </summary>
        public float distanceOfTravel = 0.06f;
        public float travelBaseTime = 0.4f;
        public float travelAdditionalTimePerObject = 0.05f;
        public float overrideDurationMultiplier;

        /// <summary>
        /// The menu with focus; only it answers the back key.
        /// </summary>
        static MenuGroup focused;

        Action backButtonFunction;

        /// <summary>
        /// Called once by the MenuSystem, before any opening.
        /// </summary>
        internal virtual void Setup(bool hideGameObject)
        {
            if (hideGameObject)
            {
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Shows the menu and slides its items in. The parameters are those given to GoToMenu, given
        /// again when the menu is returned to.
        /// </summary>
        public virtual void Open(params object[] parameters)
        {
            gameObject.SetActive(true);

            float multiplier = overrideDurationMultiplier > 0 ? overrideDurationMultiplier : 1;
            int i = 0;
            foreach (Transform item in transform)
            {
                if (distanceOfTravel != 0)
                {
                    item.DOLocalMoveX(distanceOfTravel, (travelBaseTime + i * travelAdditionalTimePerObject) * multiplier).From(true).SetEase(Ease.InOutCubic);
                }
                i++;
            }
        }

        /// <summary>
        /// Shows the menu and gives it the back key, unless focusing opened a popup over it (as
        /// Menu_Campaign's season complete), which keeps the key.
        /// </summary>
        public virtual void Focus()
        {
            gameObject.SetActive(true);
            if (MenuSystemController.Instance.menuSystem.currentMenu == this)
            {
                focused = this;
            }
        }

        /// <summary>
        /// Hides the menu; it loses the back key.
        /// </summary>
        public virtual void Close()
        {
            if (focused == this)
            {
                focused = null;
            }
            gameObject.SetActive(false);
        }

        protected virtual void Update()
        {
            if (focused == this && Input.GetKeyDown(KeyCode.Escape))
            {
                PressBackButton();
            }
        }

        /// <summary>
        /// Replaces what the back button does; by default it goes to the previous menu.
        /// </summary>
        public void SetBackButtonFunction(Action onBack)
        {
            backButtonFunction = onBack;
        }

        /// <summary>
        /// The back key presses that button while it shows, and does nothing while it is hidden.
        /// </summary>
        public void SetBackButtonFunction(Button button)
        {
            SetBackButtonFunction(() => { if (button.gameObject.activeSelf) button.onClick.Invoke(); });
        }

        public void PressBackButton()
        {
            if (backButtonFunction != null)
            {
                backButtonFunction();
            }
            else
            {
                MenuSystemController.Instance.GoBack();
            }
        }
    }
}
