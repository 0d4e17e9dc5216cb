/*
 * Generic one-button message popup. Open takes the heading, description and button text by
 * position, and Focus writes them into whichever text fields exist and makes OK close the popup.
 */
using UnityEngine;
using UnityEngine.UI;

namespace AS
{
    public class Menu_Dialog : MenuGroup
    {
        public Text txtHeading;
        public Text txtDescription;
        public Text txtButtonText;
        public UI_Button btnOK;

        private string heading;
        private string description;
        private string buttonText = "OK";

        public override void Open(params object[] parameters)
        {

            // Fields are not reset, so an open with fewer parameters keeps the description or
            // button text from the previous one; the button text starts as "OK".
            if (parameters.Length > 0) {
                heading = parameters[0].ToString();
                if (parameters.Length > 1) description = parameters[1].ToString();
                if (parameters.Length > 2) buttonText = parameters[2].ToString();
            }

            base.Open(parameters);
        }
        
        public override void Focus()
        {

            // Each element is optional, so a dialog prefab can leave out any of them.
            if (txtHeading != null)
                txtHeading.text = heading;

            if (txtDescription != null)
                txtDescription.text = description;

            if (txtButtonText != null)
                txtButtonText.text = buttonText;

            if (btnOK != null)
            {
                btnOK.onClick.RemoveAllListeners();
                btnOK.onClick.AddListener(() => { MenuSystemController.Instance.menuSystem.ClosePopupMenu(false,true,true); });
            }

            base.Focus();
        }
    }

}
