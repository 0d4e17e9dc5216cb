/*
 * Gold-pack shop with three packs: an ad-rewarded one, a free one and a premium one. Focus sets
 * each button from CC.career with its gold amount and next-available time. Pressing one asks
 * PlayFabController to open that pack, with Animate as the callback. Animate closes the loading
 * screen, reloads, plays the celebration, and refocuses after 3.2 seconds so the buttons show new
 * times.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System;

namespace AS
{
    public class Menu_Packs : MenuGroup
    {

        public UI_GoldPackButton btnPackAds;
        public UI_GoldPackButton btnPackFree;
        public UI_GoldPackButton btnPackPremium;
        public Animation animCelebrate;

        public override void Open(params object[] parameters)
        {
            base.Open(parameters);
        }

        public override void Focus()
        {
            // Hidden on every Focus, so the celebration only shows between Animate and the delayed
            // refocus.
            animCelebrate.gameObject.SetActive(false);

            //FREE PACK
            DateTime nextFreeTime = CC.career.GetNextFreePackTime();

            //PREMIUM PACK
            DateTime nextPremiumTime = CC.career.GetNextPremiumPackTime();

            //ADS PACK
            DateTime nextAdsTime = CC.career.GetNextAdGoldPackTime();

            btnPackAds.Setup(CC.career.GetAdsGoldPackAmount(),
                nextAdsTime,
               true, OpenAdsGoldPack);

            btnPackFree.Setup(CC.career.GetFreeGoldPackAmount(),
                nextFreeTime,
               false, OpenFreeGoldPack);

            btnPackPremium.Setup(CC.career.GetPremiumGoldPackAmount(),
                nextPremiumTime,
                false, OpenPremiumGoldPack);

            base.Focus();
        }

        void OpenAdsGoldPack()
        {
            PlayFabController.OpenGoldPackAds(Animate);
        }

        void OpenFreeGoldPack()
        {
            PlayFabController.OpenGoldPackFree(Animate);
        }

        void OpenPremiumGoldPack()
        {
            PlayFabController.OpenGoldPackPremium(Animate);
        }

        void Animate()
        {
            PlayFabController.CloseLoadingScreen();
            MenuSystemController.Instance.ReloadScreen();
            CC.career.CurrencyCheck(true);
            animCelebrate.gameObject.SetActive(true);
            animCelebrate.Play(PlayMode.StopAll);
            StartCoroutine(WaitThenRefresh());
        }

        /// <summary>
        /// Calls Focus again after 3.2 seconds, which hides the celebration and reloads the pack
        /// amounts and times.
        /// </summary>
        IEnumerator WaitThenRefresh()
        {
            yield return new WaitForSeconds(3.2f);
            Focus();
        }

    }
}
