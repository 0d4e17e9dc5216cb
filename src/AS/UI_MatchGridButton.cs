/*
 * Fills one match tile in a grid with a label, a two-digit number, gold and token rewards, and a
 * locked, completed or replayable state chosen from isPlayable and hasCompleted. Reward icons are
 * set first, and the state branch afterwards may hide the whole rewards group.
 */
using UnityEngine;
using DG.Tweening;

namespace AS
{
	public class UI_MatchGridButton : UI_Button
	{
		public UnityEngine.UI.Text txtText;
		public UnityEngine.UI.Text txtNumber;
		public GameObject rewards;
		public GameObject completed;
		public GameObject locked;
		public GameObject replayable;

		public GameObject rewardGold;
		public GameObject rewardToken;
		public UnityEngine.UI.Text goldAmount;
		public UnityEngine.UI.Text tokenAmount;

		public void Setup (CampaignMatch cm, string text, int matchNumber = 0, bool isPlayable = false, bool hasCompleted = false)
		{
			if (this.txtText != null) {
				this.txtText.text = text;
			}
			if (this.txtNumber != null) {
				// Pads to two digits, so match 7 shows "07" and the default of 0 shows "00".
				this.txtNumber.text = matchNumber.ToString ("00");
			}
			if (rewards) {
				rewards.SetActive (true);
			}
			// Each reward icon shows only when the match gives that reward.
			rewardGold.SetActive (cm.rewardGold > 0);
			if (cm.rewardGold > 0) {
				goldAmount.text = cm.GetGoldString ();
			}
			rewardToken.SetActive (cm.rewardTokensCount > 0);
			if (cm.rewardTokensCount > 0) {
				tokenAmount.text = cm.GetTokenString ();
			}

			completed.SetActive (hasCompleted);
			// Replayable starts hidden, and only the playable-and-completed case turns it back on.
			replayable.SetActive (false);
			// Not playable and not completed: the tile shows as locked, rewards are hidden, and
			// completed stays off from the line above.
			if (!isPlayable && !hasCompleted) {
				locked.SetActive (true);
				rewards.SetActive (false);
			} else if (!isPlayable && hasCompleted) {
				completed.SetActive (true);
				locked.SetActive (false);
				rewards.SetActive (false);
			} else {
				if (hasCompleted)
				{
					replayable.SetActive(true);
				}

				completed.SetActive (false);
				locked.SetActive (false);
				rewards.SetActive (true);
			}
		}
	}
}
