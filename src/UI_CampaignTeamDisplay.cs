/*
 * Displays a campaign's team name, overall, batting and bowling ratings, and logo, filling only
 * the fields that are assigned. When the campaign returns no team, nothing on screen changes.
 */
using UnityEngine;
using DG.Tweening;

public class UI_CampaignTeamDisplay : MonoBehaviour
{
	public UnityEngine.UI.Text txtName;
	public UnityEngine.UI.Text txtOverall;
	public UnityEngine.UI.Text txtOvrBat;
	public UnityEngine.UI.Text txtOvrBowl;
	public UnityEngine.UI.Image sprLogo;

	public Team displayedTeam;

	public void Set (AS.Campaign campaign)
	{
		var team = campaign.GetTeam ();
		// Set before the null check, so displayedTeam becomes null when the campaign has no team.
		displayedTeam = team;
		if (team != null) {
			if (txtName) {
				txtName.text = team.info.name;
			}
			if (txtOverall) {
				// The "00" format pads to two digits, so an overall of 9 shows "09".
				txtOverall.text = campaign.GetOverall ().ToString ("00") + string.Empty;
			}
			if (txtOvrBat) {
				// Same padding plus a suffix, so a batting overall of 72 shows "72 BATTING".
				txtOvrBat.text = campaign.GetOverallBat ().ToString ("00") + " BATTING";
			}
			if (txtOvrBowl) {
				txtOvrBowl.text = campaign.GetOverallBowl ().ToString ("00") + " BOWLING";
			}
			if (sprLogo) {
				sprLogo.sprite = team.logoSprite;
			}
		}
	}
}
