/*
 * Button that sets its label to the given text, but only when a label component is assigned.
 */
using UnityEngine;
using DG.Tweening;

namespace AS
{
	public class UI_DailyChallengeMatchButton : UI_Button
	{
		public UnityEngine.UI.Text txtText;

		public void Setup (CampaignMatch cm, string text)
		{
			if (this.txtText != null) {
				this.txtText.text = text;
			}
		}
	}
}
