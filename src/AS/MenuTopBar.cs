/*
 * Shows gold, tickets and team info in the menu top bar, kept current through static Career and
 * Campaign events that are subscribed in Awake and removed in OnDestroy. Setup wires the two buy
 * buttons to caller-supplied actions and shows the bar.
 */
using UnityEngine;
using UnityEngine.UI;

namespace AS {
    public class MenuTopBar : MonoBehaviour {
        public MenuSystem menuSystem;

        public static MenuTopBar Instance;

        public Text txtGold;
        public Text txtTickets;
        public Button btnBuyGold;
        public Button btnBuyTickets;

        public UI_TeamInfo teamInfo;

        /// <summary>
        /// Handlers attach to static events, so they fire whichever object raises them; they are
        /// removed when the bar is destroyed.
        /// </summary>
        private void Awake() {
            if (Instance == null) {
                Instance = this;
            }

            Career.OnGoldChecked += UpdateGold;
            Career.OnTicketsChecked += UpdateTickets;
            Campaign.OnSquadChanged += UpdateTeamInfo;
        }

        private void OnDestroy() {
            Career.OnGoldChecked -= UpdateGold;
            Career.OnTicketsChecked -= UpdateTickets;
            Campaign.OnSquadChanged -= UpdateTeamInfo;
        }

        public void Setup(System.Action onClickGold, System.Action onClickTickets) {
            // Clearing the listeners first keeps repeated Setup calls from stacking handlers, so
            // one click calls each action once.
            btnBuyGold.onClick.RemoveAllListeners();
            btnBuyTickets.onClick.RemoveAllListeners();

            btnBuyGold.onClick.AddListener(() => { onClickGold(); });
            btnBuyTickets.onClick.AddListener(() => { onClickTickets(); });

            Show();
        }

        public void UpdateGold(int value) {
            if (txtGold != null) {
                // "n0" groups thousands and shows no decimals, so 12345 shows as 12,345 under an
                // English culture.
                txtGold.text = value.ToString("n0");
            }
        }

        public void UpdateTickets(int value, int max) {
            if (txtTickets != null) {
                // For example, 3 tickets with a maximum of 5 shows as 3/5.
                txtTickets.text = value + "/" + max;
            }
        }

        public void UpdateTeamInfo(Team team) {
            teamInfo.Setup(team);
        }

        public void Show() {
            gameObject.SetActive(true);
        }

        public void Hide() {
            gameObject.SetActive(false);
        }
    }
}
