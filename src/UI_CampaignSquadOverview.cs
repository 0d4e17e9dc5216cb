/*
 * Shows a squad as cards by sorting cricketers on batting overall, highest first. It then fills
 * the parent's child cards in that order and hides any card past the end of the list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LitJson;
using DG.Tweening;

public class UI_CampaignSquadOverview : MonoBehaviour
{
	public Transform cardParent;

	public void Setup (List<DCricketer> cricketers, Action<DCricketer> onClick = null)
	{
		// List.Sort works in place, so the caller's list is left in this order.
		cricketers.Sort ((a, b) => {
			return b.GetBattingOvr ().CompareTo (a.GetBattingOvr ());
		});

		if (cardParent != null) {
			for (int i = 0; i < cardParent.childCount; i++) {
				// With 11 child cards and 8 cricketers, cards 0 to 7 are filled and 8 to 10 are
				// hidden, while cricketers past the child count get no card.
				if (cricketers.Count > i) {
					cardParent.GetChild (i).gameObject.SetActive (true);
					cardParent.GetChild (i).GetComponent<UI_CampaignCricketerCard> ().Set (cricketers [i], onClick);
				} else {
					cardParent.GetChild (i).gameObject.SetActive (false);
				}
			}
		}
	}
}
