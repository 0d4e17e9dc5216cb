/*
 * Opens the ticket-shop menu with an ads pack and two priced packs and counts down to the next
 * free ticket each frame. After a PlayFabController purchase call completes, it refreshes the
 * screen and currencies and plays a celebration animation.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace AS {
    public class Menu_BuyTickets : MenuGroup {
        public UI_TicketBuyButton btnPackAds;
        public UI_TicketBuyButton btnPackCheap;
        public UI_TicketBuyButton btnPackPremium;
        public Text txtNextFreeTicket;

        public Animation animCelebrate;

        public override void Open(params object[] parameters) {
            base.Open(parameters);

            // Only the ads button passes true and no price; all three take their ticket amount
            // from the career.
            btnPackAds.Setup(CC.career.GetAdsTicketAmount(), DateTime.MaxValue, true, () => { OpenAdsPack(); });
            btnPackCheap.Setup(CC.career.GetCheapTicketPackAmount(), DateTime.MaxValue, false, () => { OpenCheapPack(); }, CC.career.GetCheapTicketPackPrice());
            btnPackPremium.Setup(CC.career.GetPremiumTicketPackAmount(), DateTime.MaxValue, false, () => { OpenPremiumPack(); }, CC.career.GetPremiumTicketPackPrice());
        }

        protected override void Update() {
            TimeSpan ts = CC.career.GetTicketTime().Subtract(DateTime.Now);
            // Total minutes are not wrapped at an hour, so 75 minutes 4 seconds left shows as
            // 75:04; a MaxValue ticket time shows FULL.
            txtNextFreeTicket.text = CC.career.GetTicketTime() == DateTime.MaxValue ? "FULL" : ((int)ts.TotalMinutes).ToString("00") + ":" + ts.Seconds.ToString("00");
            base.Update();
        }

        private void OpenAdsPack() {
            PlayFabController.OpenTicketPackAds(Animate);
        }

        private void OpenCheapPack() {
            PlayFabController.OpenTicketPackCheap(Animate);
        }

        private void OpenPremiumPack() {
            PlayFabController.OpenTicketPackPremium(Animate);
        }

        private void Animate() {
            // Used as the completion callback for all three pack purchases.
            PlayFabController.CloseLoadingScreen();

            MenuSystemController.Instance.ReloadScreen();
            CC.career.CurrencyCheck(false);

            animCelebrate.gameObject.SetActive(true);
            animCelebrate.Play(PlayMode.StopAll);
        }
    }
}
