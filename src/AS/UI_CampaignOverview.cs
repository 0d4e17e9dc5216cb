/*
 * Empty MonoBehaviour that declares no fields or methods.
 */
using UnityEngine;
using DG.Tweening;

namespace AS
{
	public class UI_CampaignOverview : MonoBehaviour
	{
	}
}
