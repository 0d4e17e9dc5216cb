/*
 * Holds a team's cricketer ids in serializable lists: players, a bench that takes repeat
 * additions, and player token counts stored flat. The flat token list is loaded lazily into a
 * dictionary, and each token change writes the dictionary back to the list so the two stay in
 * step. A cached DCricketer list for players is rebuilt on demand after players change. A static
 * event tells listeners that the squad changed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AS { 
	[Serializable]
	// Squad is just a list of cricketer Ids
	public class Squad {
		public List<int> players = new List<int>();
		public List<int> bench = new List<int>();
		/// <summary>
		/// Stored as id, count pairs: [12, 2, 40, 1] means cricketer 12 has 2 tokens and cricketer
		/// 40 has 1.
		/// </summary>
		public List<int> playerTokens = new List<int>();
        private Dictionary<int, int> playerTokenDict;

		private List<DCricketer> cricketers;

		public const int MAXTOKENS = 3;

        public Squad() {
			players = new List<int> ();
			bench = new List<int> ();
			playerTokens = new List<int> ();
		}
			
		public Dictionary<int, int> GetPlayerTokenDict() {
            // Built on first use, so the serialized list is read once; it expects an even count
            // and distinct ids, since Dictionary.Add throws on a repeated key.
            if (playerTokenDict == null) {
                LoadStoredTokens();
            }

            return playerTokenDict;
        }

		public void AddCards(List<Card> cards) {
			foreach (Card c in cards) {
				AddCard (c);
			}
		}

		void AddCard(Card c) {
			// Only cricketer cards are added; any other card type is ignored.
			switch (c.type) {
			case Card.CardType.Cricketer:
				AddPlayer (c.id);
				break;
			}
		}

		void AddPlayer(int id) {
			// A player already in players goes to the bench instead and can appear there more than
			// once; the event fires in both cases.
			if (!players.Contains(id)) {
				players.Add (id);
				cricketers = null;
			} else {
				bench.Add (id);
			}

            if (OnSquadChanged != null) {
                OnSquadChanged();
            }
        }

		internal void AddDCricketers(List<DCricketer> cr) {
			foreach (DCricketer c in cr) {
				AddPlayer (c.index);
			}
		}

		public delegate void SquadChanged ();
		public static event SquadChanged OnSquadChanged;

        void LoadStoredTokens() {
            playerTokenDict = new Dictionary<int, int>();

            for (int i = 0; i < playerTokens.Count; i += 2) {
                playerTokenDict.Add(playerTokens[i], playerTokens[i + 1]);
            }
        }

		internal void RemovePlayerTokens(DCricketer cricketer) {
			if (GetPlayerTokenDict().ContainsKey(cricketer.index)) {
				// Removes the whole entry, whatever its count.
				GetPlayerTokenDict().Remove(cricketer.index);
			}
			UpdateStoredTokens();
		}

		public void AddPlayerToken(int cricketerID) {
			if (!GetPlayerTokenDict().ContainsKey(cricketerID)) {
				// A new id starts at 0 and is incremented to 1; the count is not capped at
				// MAXTOKENS here.
				GetPlayerTokenDict().Add(cricketerID, 0);
			}

            GetPlayerTokenDict()[cricketerID]++;
            UpdateStoredTokens();
        }

        void UpdateStoredTokens() {
            // Rewrites the flat list from the dictionary, in the dictionary's enumeration order.
            playerTokens.Clear();

            foreach (KeyValuePair<int, int> k in GetPlayerTokenDict()) {
                playerTokens.AddRange(new List<int>() { k.Key, k.Value });
            }
        }

		internal int[] GetTokenCounts(int index) {
			int[] counts = new int[2];
			if (GetPlayerTokenDict().ContainsKey(index)) {
				counts [0] = GetPlayerTokenDict () [index];
			} else {
				counts [0] = 0;
			}

			// A cricketer holding 2 tokens gives {2, 3}; one with none gives {0, 3}.
			counts [1] = MAXTOKENS;

			return counts;
		}

		internal bool ContainsToken(DCricketer dCricketer) {
			return GetPlayerTokenDict().ContainsKey(dCricketer.index);
		}

		internal void Refresh() {
            if(OnSquadChanged != null) {
                OnSquadChanged();
            }
        }

		/// <summary>
		/// Cached on first call and built from players only, not bench; a player added to players
		/// and SwapPlayerToken clear the cache.
		/// </summary>
		internal List<DCricketer> GetDCricketers() {
			if (cricketers == null) {
				cricketers = new List<DCricketer> ();
				foreach (int i in players) {
					cricketers.Add (DCricketer.GetByIndex (i));
				}
			}
			return cricketers;
		}

		public override string ToString () {
			string s = "SQUAD\n";
			for (int i = 0; i < players.Count; i++) {
				s += players [i].ToString () + "\n";
			}
			s += "BENCH:\n";
			for (int i = 0; i < bench.Count; i++) {
				s += bench [i].ToString () + "\n";
			}

			return s;
		}

        internal DCricketer GetRandomToken(int packOverallMin, int packOverallMax) {
            List<DCricketer> tokens = new List<DCricketer>();

            foreach(KeyValuePair<int, int> pt in GetPlayerTokenDict()) {
                DCricketer c = DCricketer.GetByIndex(pt.Key);

                // The overall range is inclusive at both ends; if no token matches, null is
                // returned.
                if (c.GetOvr() >= packOverallMin && c.GetOvr() <= packOverallMax) {
                    tokens.Add(c);
                }
            }

            // The int form of Range excludes the upper bound, so rand is a valid index whenever
            // tokens is non-empty.
            int rand = UnityEngine.Random.Range(0, tokens.Count);

            if (tokens.Count > 0) {
                return tokens[rand];
            } else {
                return null;
            }
        }

        internal void SwapPlayerToken(DCricketer tokenPlayerToAdd, DCricketer playerToRemove) {
            Debug.Log("SWAP PLAYERS " + playerToRemove.FullName() + " " + playerToRemove.index + " FOR " + tokenPlayerToAdd.FullName() + " " + tokenPlayerToAdd.index);
            if (GetPlayerTokenDict().ContainsKey(tokenPlayerToAdd.index)) {
                GetPlayerTokenDict().Remove(tokenPlayerToAdd.index);
            }

            UpdateStoredTokens();

            Debug.Log("FIND AND REMOVE " + playerToRemove.index);
            // Only the first occurrence in players is removed; the bench is untouched and no
            // squad-changed event is raised.
            players.Remove(playerToRemove.index);
            Debug.Log("ADD " + tokenPlayerToAdd.index);
            players.Add(tokenPlayerToAdd.index);
            cricketers = null;
            GetDCricketers();
        }

        internal bool HasCricketer(DCricketer cricketer) {
            return HasCricketer(cricketer.index);
        }

        /// <summary>
        /// Checks both players and bench.
        /// </summary>
        internal bool HasCricketer(int index) {
            foreach (int playerIndex in players) {
                if (index == playerIndex) { return true; }
            }

            foreach (int playerIndex in bench) {
                if (index == playerIndex) { return true; }
            }

            return false;
        }
    }
}
