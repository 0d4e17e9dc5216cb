/*
 * Tries a PlayFab sign-in each time the menu gains focus and runs the Action given as the first
 * open parameter once signed in. On failure it shows a dialog and shows Retry again.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace AS
{
    public class Menu_SignIn : MenuGroup
    {
        public UI_Button btnRetry;

        private Action onComplete;

        public override void Open(params object[] parameters)
        {
            base.Open(parameters);
            // The first parameter must be an Action or null, or the cast throws.
            onComplete = (Action)parameters[0];
            btnRetry.onClick.RemoveAllListeners();
            btnRetry.onClick.AddListener(() => { TrySignIn(); });
        }

        void TrySignIn()
        {
            // An already authenticated session skips the request and completes at once.
            if (PlayFabController.IsAuthenticated)
            {
                FinishedSetup(); return;
            }

            // Retry stays hidden while a request is pending and returns only through SetupFailed.
            btnRetry.gameObject.SetActive(false);
            PlayFabController.SignIn(FinishedSetup, SetupFailed);
        }

        void SetupFailed(string result)
        {
            MenuSystemController.Instance.ShowDialog("SIGN IN FAILED", result, "RETRY");
            btnRetry.gameObject.SetActive(true);
            Debug.Log("SETUP FAILED: " + result);
        }

        void FinishedSetup()
        {
            if(onComplete != null) { onComplete(); }
        }

        public override void Focus()
        {
            TrySignIn();
            base.Focus();
        }
    }
}
