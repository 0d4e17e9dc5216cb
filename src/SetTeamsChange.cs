/*
 * Handles team picking and buying with credits. Trigger and SetChosenTeam move the selection;
 * TryUnlockTeam previews a team and opens the buy overlay, remembering the previous selection, and
 * CompleteUnlockTeam or CancelUnlockTeam then closes it. Completing deducts the cost, records the
 * team and saves; cancelling or lacking credits restores the old selection.
 */
using UnityEngine;
using UnityEngine.UI;
public class SetTeamsChange : MonoBehaviour {
	public SetTeamsForMatch teams;
	public ChoosePlayerTeam choosePlayerTeam;
	
	public GameObject OverlayBuyTeam;
	public Text overlayTeamCost;
	public Text overlayTeamHeading;
	public Image overlayTeamImage;
	public Text overlayPlayerCash;
	public Superbar dialogBox;

	public bool isChasingTeam = true;

	/// <summary>
	/// Both stay -1 until TryUnlockTeam runs, and oldTeamIndex stays -1 when no ChoosePlayerTeam is
	/// assigned.
	/// </summary>
	private int oldTeamIndex = -1;
	private int unlockTeamID = -1;

	public void Trigger()
	{
		// teams takes precedence; choosePlayerTeam is used only when no SetTeamsForMatch is
		// assigned.
		if(teams)
		{
			teams.IncreaseIndex(isChasingTeam, 1);
		}
		else if(choosePlayerTeam)
		{
			choosePlayerTeam.IncreaseIndex(1);
		}
	}

	public void SetChosenTeam(int ID)
	{
		if(choosePlayerTeam)
		{
			choosePlayerTeam.SetIndex(ID);
		}

        if (GoogleAnalyticsV4.instance != null)
        {
            GoogleAnalyticsV4.instance.LogEvent("SetTeam","ChooseTeam",ID + string.Empty,1);
        }
	}

	public void TryUnlockTeam(int ID)
	{
		// IDs of 0 or below open nothing.
		if(ID > 0)
		{
			if(choosePlayerTeam)
			{
				oldTeamIndex = choosePlayerTeam.teamIndex;
				choosePlayerTeam.SetIndex(ID);
			}

			OverlayBuyTeam.SetActive(true);
			unlockTeamID = ID;

            Team team = MasterList.GetTeam(unlockTeamID);


			TeamInfo inf = team.info;
			overlayTeamCost.text = inf.cost + " CR";
			overlayTeamHeading.text = "Unlock " + inf.name + "?";
			overlayPlayerCash.text = "YOU HAVE\n" + PlayerData.credits + " CR";
			overlayTeamImage.sprite = team.logoSprite;

            if (GoogleAnalyticsV4.instance != null)
            {
                GoogleAnalyticsV4.instance.LogEvent("Purchase","Begin","Team",inf.ID);
            }
		}
	}

	public void CompleteUnlockTeam()
	{
        TeamInfo team = MasterList.GetTeam(unlockTeamID).info;

        int cost = team.cost;
		// Example: 120 credits and a cost of 100 leave 20 and add the team ID to purchasedTeams;
		// with 80 credits the purchase is cancelled and an error dialog is shown.
		if(unlockTeamID > 0 && PlayerData.credits >= cost)
		{
			PlayerData.credits -= cost;
			PlayerData.purchasedTeams.Add(unlockTeamID);

			if(choosePlayerTeam)
			{
				choosePlayerTeam.SetIndex(unlockTeamID);
			}

			SaveLoad.Save();

            // The first argument says whether the achievement is still unrecorded; the callback
            // marks it and adds 25 credits.
            PlayerData.SetAchievement(!PlayerData.ach.hasBoughtTeamCWC, GPGStr.ach_hasBoughtTeamCWC, 100.0, delegate(bool success)
            {
                PlayerData.ach.hasBoughtTeamCWC = true;
                PlayerData.credits += 25;
            });


            if (GoogleAnalyticsV4.instance != null)
            {
                GoogleAnalyticsV4.instance.LogEvent("Purchase","Complete","Team",team.ID);
            }

            dialogBox.ShowDialogueBox("PURCHASED " + team.name, "CONGRATULATIONS!", false, null);
		}
		else
		{
			CancelUnlockTeam();
			dialogBox.ShowDialogueBox("Couldn't unlock " + team.name, "Not enough CR", true, null);
		}
		// The overlay is closed on both paths.
		OverlayBuyTeam.SetActive(false);
	}

	public void CancelUnlockTeam()
	{
		if(choosePlayerTeam)
		{
			choosePlayerTeam.SetTeam(oldTeamIndex);
		}

        if (GoogleAnalyticsV4.instance != null)
        {
            GoogleAnalyticsV4.instance.LogEvent("Purchase","Cancel","Team",unlockTeamID);
        }

		OverlayBuyTeam.SetActive(false);
	}
}
