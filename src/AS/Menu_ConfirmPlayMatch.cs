/*
 * Popup that confirms a chosen match before it starts, for both campaign and daily-challenge
 * matches. Open stores the match. Focus fills in the ticket price and the overall warning, and
 * binds Play according to whether the career has enough tickets. Update keeps the free-ticket
 * countdown running every frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace AS
{
    public class Menu_ConfirmPlayMatch : MenuGroup
    {
		public Text txtTicketPrice;
        public UI_Button btnPlay;

        public Image panelNotEnoughOverall;
        public Text txtOverallReq;
        public UI_Button btnUpgradeSquad;

        public Image panelTicketsRequired;

        public UI_Button btnBuyTickets;

        public UI_Button btnFreeTicket;

        public Text txtFreeTicketTime;

        CampaignMatch cm;

        public override void Open(params object[] parameters)
        {
            if (parameters.Length > 0)
            {
                // Without parameters the previously stored match is kept.
                cm = (CampaignMatch)parameters[0];
            }
            base.Open(parameters);
        }

        public override void Focus()
        {
            Debug.Log("Select match:" + cm.season + " " + cm.index);

            txtTicketPrice.text = cm.ticketPrice.ToString();
            panelTicketsRequired.gameObject.SetActive(false);

            CC.career.CurrencyCheck(true);

			btnPlay.onClick.RemoveAllListeners();
			// The Play handler is chosen once per Focus, so a change in tickets while the popup is
			// open only takes effect on the next Focus.
			if (CC.career.HasEnoughTicketsToPlayMatch (cm)) {

				btnPlay.onClick.AddListener (() => {
					MenuSystemController.Instance.menuSystem.ClosePopupMenu (
                        false,false,true);


					// Before starting, the match is recorded as the current match of the system it
					// belongs to, campaign or daily challenge.
					if (CC.Campaign.IsCampaignMatch (cm)) {
						Campaign.currentMatch = cm;
						MenuSystemController.Instance.AM_StartNewMatch (cm);
					} else {
						DailyChallengeSystem.currentMatch = cm;
						MenuSystemController.Instance.AM_StartNewMatch (cm);
					}

				});

			} else {

				Debug.Log ("NOT ENOUGH TICKET: " + CC.career.GetTickets());

				btnPlay.onClick.AddListener(()=> {

					panelTicketsRequired.gameObject.SetActive (true);

                    btnFreeTicket.onClick.RemoveAllListeners();
                    btnFreeTicket.onClick.AddListener(() => { MenuSystemController.Instance.PopupBuyTickets(); });
               
                    btnBuyTickets.onClick.RemoveAllListeners();
                    btnBuyTickets.onClick.AddListener(() => { MenuSystemController.Instance.PopupBuyTickets(); });

                });

			}

			// The overall warning is display only; the Play handler set above depends on tickets
			// alone.
			if (!CC.Campaign.HasEnoughOverallToPlayMatch (cm)) {

                panelNotEnoughOverall.gameObject.SetActive(true);
                txtOverallReq.text = "OVR " + CC.Campaign.GetOverall() + " < " + cm.opponentOverall;

            } else {
                panelNotEnoughOverall.gameObject.SetActive(false);
            }

            btnUpgradeSquad.onClick.RemoveAllListeners();
            btnUpgradeSquad.onClick.AddListener(() => {

                MenuSystemController.Instance.menuSystem.ClosePopupMenu(false,true,true);
                MenuSystemController.Instance.GoToSquad();


            });

            base.Focus();
        }

        protected override void Update()
        {
            
            TimeSpan t = CC.career.GetTicketTime().Subtract(DateTime.Now);
            // Minutes come from TotalMinutes, so hours fold in: 1 h 5 min 30 s left shows "65:30".
            // A ticket time of DateTime.MaxValue shows READY instead.
            txtFreeTicketTime.text = CC.career.GetTicketTime()== DateTime.MaxValue?"READY": ((int)t.TotalMinutes).ToString("00") + ":" + t.Seconds.ToString("00");

            base.Update();

        }

        public override void Close()
        {
            btnPlay.onClick.RemoveAllListeners();
            base.Close();
        }
    }
}
