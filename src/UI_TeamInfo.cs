/*
 * Fills a team card with the team's logo, name and overall, batting and bowling ratings, and
 * lights a row of star images from the overall rating; missing UI references are skipped.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UI_TeamInfo : MonoBehaviour {
	public Image logo;
	public Text txtName;
	public Text overall;
	public Text ovrBat;
	public Text ovrBowl;
	public Image[] stars;


	public void Setup (Team team) {
		if (logo != null) {
			logo.sprite = team.logoSprite;
		}
		if (txtName != null) {
			txtName.text = team.info.name;
		}
		// The three ratings are computed from the team's info and handed to ChangeOveralls, which
		// can also be called on its own to show other values.
		ChangeOveralls (team.info.GetOvr (), team.info.GetBatOvr (), team.info.GetBowlOvr ());
	}

	public void ChangeOveralls (int ovr, int bat, int bowl) {
		if (overall != null) {
			overall.text = ovr + "";
		}
		if (ovrBat != null) {
			ovrBat.text = bat + " BATTING";
		}
		if (ovrBowl != null) {
			ovrBowl.text = bowl + " BOWLING";
		}

		if (stars != null) {
			// The int cast truncates toward zero: an overall of 80 gives 4.8 - 0.8 = 4 stars, 50
			// gives 2.2 so 2, and 10 gives -0.2 so 0.
			int starCount = (int)(ovr / 100f * 6f - 0.8f);
			for (int a = 0; a < stars.Length; a++) {
				// Lit stars keep their RGB at full alpha, and the rest keep their RGB but fade to
				// alpha 0.1.
				if (a < starCount)
					stars[a].color = new Color (stars[a].color.r, stars[a].color.g, stars[a].color.b, 1f);
				else
					stars[a].color = new Color (stars[a].color.r, stars[a].color.g, stars[a].color.b, 0.1f);
			}
		}
	}
}
