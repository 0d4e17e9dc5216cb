/*
 * Shows one campaign season as a horizontal row of match buttons, rebuilt from a hidden prototype
 * each time a season is picked. Open records whether the menu was reached from match results.
 * Focus wires the season arrows, starts at the career's current season and, after results, shows
 * the season-complete popup once. SetupSeason owns the grid: it clears old buttons, creates one
 * per match with its state and label, hooks playable ones to the confirm popup, then scrolls the
 * row to the last playable match.
 */
using UnityEngine;
using UnityEngine.UI;

namespace AS
{
    public class Menu_Campaign : MenuGroup
    {
        public Text txtSeasonName;
        public Text txtSeasonProgress;

        public HorizontalLayoutGroup gridMatches;
        public UI_MatchGridButton prototypeMatchButton;

        public UI_Button btnPrevSeason;
        public UI_Button btnNextSeason;

        bool comingFromResults;

        int currentSeason;

        public override void Open(params object[] parameters)
        {
            base.Open(parameters);

            if (parameters.Length>0)
            {
                // When a first parameter is given it must be a bool; with no parameters the flag
                // falls back to false, so a value from an earlier open is not reused.
                comingFromResults = (bool)parameters[0];
            }
            else
            {
                comingFromResults = false;
            }
        }

        public override void Focus()
        {
            SetupSeason(CC.Campaign.season);

            btnPrevSeason.onClick.RemoveAllListeners();
            // The arrows step from the season on screen, not the career's season; SetupSeason
            // hides the arrow at each end, so the user stays between season 0 and the current one.
            btnPrevSeason.onClick.AddListener(() => { SetupSeason(Mathf.Max(0,currentSeason-1)); });

            btnNextSeason.onClick.RemoveAllListeners();
            btnNextSeason.onClick.AddListener(() => { SetupSeason(Mathf.Max(0, currentSeason + 1)); });

            // Back goes home, also when the grid is the only menu open (back from a match).
            SetBackButtonFunction(MenuSystemController.Instance.GoToHome);

            if (comingFromResults)
            {
                if (Campaign.finishedSeason)
                {
                    MenuSystemController.Instance.PopupSeasonComplete();
                    // The static flag is cleared after the popup so coming back here again does
                    // not repeat it.
                    Campaign.finishedSeason = false;
                }
            }

            base.Focus();
        }

        private void SetupSeason(int seasonIndex)
        {
            currentSeason = seasonIndex;

            btnPrevSeason.gameObject.SetActive(currentSeason > 0);
            btnNextSeason.gameObject.SetActive(currentSeason < CC.Campaign.season);

            txtSeasonName.text = "SEASON " + (seasonIndex+1).ToString("00");
            // Past seasons count as 100% and future ones as 0%; only the current season asks the
            // campaign. For example, progress 0.456 is truncated to "45%".
            float prog = currentSeason == CC.Campaign.season ? CC.Campaign.GetCurrentSeasonProgress() : (currentSeason < CC.Campaign.season ? 1 : 0);
            txtSeasonProgress.text = ((int)(prog * 100)) + "%";

            // The prototype is made active first so its clones start active; it is hidden again
            // after the loop.
            prototypeMatchButton.gameObject.SetActive(true);
            foreach(Transform tfm in gridMatches.transform)
            {
                if (tfm != prototypeMatchButton.transform)
                {
                    Destroy(tfm.gameObject);
                }
            }

            int lastPlayableIndex = 0;

            for (int i = 0; i < Campaign.MATCHES; i++)
            {
                UI_MatchGridButton button = Instantiate(prototypeMatchButton);
                button.transform.SetParent(prototypeMatchButton.transform.parent);
                button.transform.localPosition = Vector3.zero;
                button.transform.localScale = Vector3.one;
                button.transform.localRotation = Quaternion.identity;

                CampaignMatch cm = CC.Campaign.GetMatch(seasonIndex, i);

                bool completed = CC.Campaign.HasCompletedMatch(cm);
                bool playable = CC.Campaign.IsPlayable(cm);
                bool next = !completed && playable;

                string buttonText = string.Empty;
                // The label starts with season and match, e.g. season index 1 and match i = 4 give
                // "2-05".
                buttonText += seasonIndex + 1 + "-" + (i + 1).ToString("00");
                if (playable) buttonText += "\nOVR " + cm.opponentOverall;
                if (playable) buttonText += "\nGOLD: " + cm.rewardGold;
                if (next || playable) buttonText += "\n"+(cm.rewardTokensCount>0 ? "tokens" : string.Empty);
                if (playable) buttonText += "\nPLAY!";
                
                button.Setup(cm, buttonText, i + 1, playable, completed);

                if (CC.Campaign.IsPlayable(cm))
                {
                    lastPlayableIndex = i;

                    button.onClick.RemoveAllListeners();
                    // cm is declared inside the loop, so each button's handler opens the confirm
                    // popup for its own match.
                    button.onClick.AddListener(() => { MenuSystemController.Instance.PopupConfirmPlayMatch(cm); });

                }
            }

            prototypeMatchButton.gameObject.SetActive(false);
            // The new buttons are the last twelve children, after the prototype and the old buttons
            // whose deferred Destroy has not run yet. The 380 offset moves the last playable one in
            // from the left edge.
            gridMatches.GetComponent<RectTransform>().anchoredPosition = new Vector2(-gridMatches.transform.GetChild(gridMatches.transform.childCount - Campaign.MATCHES + lastPlayableIndex).GetComponent<RectTransform>().anchoredPosition.x + 380,0);
        }

    }

}
