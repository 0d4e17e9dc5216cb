/*
 * Starts the menu once team data is ready: the TeamsData loaded event calls Setup, which checks
 * the cricketer download flag at each end of frame, then builds all cricketers and sets up the
 * menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PlayFab;

namespace AS
{
    public class MainController : MonoBehaviour
    {
        public static MainController Instance;

        public MenuSystemController menuSystemController;


        public CC careerController;
        public PlayFabController playfabController;

        private void OnEnable()
        {
            if (Instance == null)
            {
                Instance = this;
            }

            // Each time the event fires, a new wait coroutine starts, so the menu setup runs
            // again.
            TeamsData.OnLoadedData += Setup;
        }
        private void OnDisable()
        {
            // Unsubscribing keeps the static event from calling a disabled controller.
            TeamsData.OnLoadedData -= Setup;
        }

        IEnumerator WaitFrame()
        {
            yield return new WaitForEndOfFrame();
            Setup();
            yield return null;
        }

        public void Setup()
        {
            StartCoroutine(WaitForCricketerDownload());
        }

        IEnumerator WaitForCricketerDownload()
        {
            while (!DownloadTeamsData.hasDownloadedData)
            {
                yield return new WaitForEndOfFrame();
            }
            DownloadTeamsData.MakeAllCricketers("All");

            menuSystemController.Setup();

            yield return null;
        }
    }
}
