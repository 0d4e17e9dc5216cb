/*
 * Fills a clickable card from a DCricketer with its name, batting and bowling ratings, card art,
 * flag and an optional token-requirement badge, or shows a cover when no cricketer is given.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UI_CampaignCricketerCard : Button {

    public Text txtName;
    public Text txtOvrBat;
    public Text txtOvrBowl;
    public Image imgBackground;
    public Image imgFlag;
    public Text txtRequired;
    public Image imgRequired;
    public Image imgCover;
    public CardsObject cards;
    public FlagsObject flags;
    public Color[] tokenFlagColors;

    public void Set(DCricketer c, Action<DCricketer> onClick = null, int currentTokens = 0, int maxRequired = 0) {
        // A null cricketer shows the cover and drops every click listener, so an empty slot does
        // nothing when pressed.
        if (c == null) {
            ShowCover();
            this.onClick.RemoveAllListeners();
            return;
        } else {
            HideCover();
        }
        txtName.text = c.FullName().ToUpper();
        txtOvrBat.text = c.GetBattingOvr()+"";
        txtOvrBowl.text = c.GetBowlingOvr()+"";

        // The higher rating is drawn in solid black and the other is faded; on a tie, bowling is
        // the one faded.
        if (c.GetBowlingOvr() > c.GetBattingOvr()) {
            txtOvrBat.color = new Color(0,0,0,0.8f);
            txtOvrBowl.color = Color.black;
        } else {
            txtOvrBowl.color = new Color(0,0,0,0.7f);
            txtOvrBat.color = Color.black;
        }

        imgBackground.sprite = cards.GetCard(c.GetOvr(),c.overrideLegendary);
        imgFlag.sprite = flags.GetFlag(c.Nationality.ToString());

        // Without a callback, the listeners already on the button are kept.
        if (onClick != null) {
            this.onClick.RemoveAllListeners();
            this.onClick.AddListener(() => onClick(c));
        }

        if (maxRequired == 0) {
            imgRequired.gameObject.SetActive(false);
            txtRequired.text = string.Empty;
        } else {
            imgRequired.gameObject.SetActive(true);
            txtRequired.text = currentTokens + "/" + maxRequired;

            // The colour index is the number of tokens still missing, floored at zero: 3 of 5
            // picks index 2, and 6 of 5 picks index 0; an index past the array keeps the old
            // colour.
            if (tokenFlagColors.Length > Mathf.Max(maxRequired-currentTokens,0)) {
                imgRequired.color = tokenFlagColors[Mathf.Max(maxRequired-currentTokens,0)];
            }
        }
    }

    internal void ShowCover() {
        imgCover.gameObject.SetActive(true);
        imgRequired.gameObject.SetActive(false);
    }

    public void HideCover() {
        imgCover.gameObject.SetActive(false);
        imgRequired.gameObject.SetActive(txtRequired.text != string.Empty);
    }

    public void SetInteractable(bool interactableState) {
        this.interactable = interactableState;
    }


}
