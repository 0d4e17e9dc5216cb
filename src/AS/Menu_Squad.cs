/*
 * Rebuilds the squad screen from current campaign data on every focus. This covers team info, the
 * background logo, the squad overview and the token cards already placed under tokenCardParent.
 * Tokens fill those cards in descending count order, and leftover cards are cleared. Tapping a
 * token card opens either the swap or the fast-track popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace AS
{
    public class Menu_Squad : MenuGroup
    {
        public UI_CampaignSquadOverview squad;
        public UI_Button btnFreeAgents;
        public UI_TeamInfo teamInfo;
        public UI_TeamInfo backgroundTeamLogo;
        public Transform tokenCardParent;

        public override void Open(params object[] parameters)
        {
            base.Open(parameters);
        }

        /// <summary>
        /// The work happens in Focus rather than Open, so the view is rebuilt every time Focus
        /// runs.
        /// </summary>
        public override void Focus()
        {
            teamInfo.Setup(CC.Campaign.GetTeam());
            backgroundTeamLogo.Setup(CC.Campaign.GetTeam());
            squad.Setup(CC.Campaign.squad.GetDCricketers(), null);
            btnFreeAgents.onClick.RemoveAllListeners();
            btnFreeAgents.onClick.AddListener(() => { MenuSystemController.Instance.GoToFreeAgents(); });

            // The keys are copied into a list so they can be sorted.
            List<int> tokens = new List<int>((CC.Campaign.squad.GetPlayerTokenDict().Keys));
            // Comparing b against a sorts by count, highest first; for example, counts {7:3, 2:5}
            // give the order [2, 7].
            tokens.Sort((a,b) => CC.Campaign.squad.GetPlayerTokenDict()[b].CompareTo(CC.Campaign.squad.GetPlayerTokenDict()[a]));
            Debug.Log("TOKENS? " + tokens.Count);
            int i = 0;
            // Tokens beyond the number of existing cards are not shown.
            foreach(UI_CampaignCricketerCard card in tokenCardParent.GetComponentsInChildren<UI_CampaignCricketerCard>())
            {
                if(i < tokens.Count)
                {
                    card.Set(DCricketer.GetByIndex(tokens[i]), OpenTokenSwapPopup, CC.Campaign.squad.GetPlayerTokenDict()[tokens[i]], Squad.MAXTOKENS);
                } else
                {
                    // Cards with no token are set with null and zeros.
                    card.Set(null, null, 0, 0);
                }
                i++;
            }
            base.Focus();
        }

        void OpenTokenSwapPopup(DCricketer chosen)
        {
            // The swap popup opens when the first token count is at least the second; otherwise
            // the fast-track popup opens.
            if (CC.Campaign.squad.GetTokenCounts(chosen.index)[0] >= CC.Campaign.squad.GetTokenCounts(chosen.index)[1])
            {
                MenuSystemController.Instance.PopupTokenSwap(chosen);
            }
            else
            {
                MenuSystemController.Instance.PopupFastTrackTokens(chosen);
            }
        }
    }
}
