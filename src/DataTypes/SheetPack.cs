/*
 * Holds a fixed table of 15 Pack rows. As the labels name them, each row has per-tier player and
 * equipment counts, lists of specific ids, a duplicates flag and a credits amount. It uses the
 * same access pattern as the other sheets: Init fills the array, then rows are read by position,
 * by id through a linear scan, through named properties bound to fixed indexes, at random, or by
 * enumeration. Before Init the array holds 15 nulls, so id lookups throw NullReferenceException.
 */
using System.Collections;
using System;

namespace DataTypes {
    public class SheetPack : IEnumerable {
        public DateTime updated = new DateTime(2017, 5, 28, 10, 45, 26);
        /// <summary>
        /// Twenty-one headers, one per Pack constructor argument in order. After id and the flag
        /// come eight player counts, a player id list, eight equipment counts, an equipment id list
        /// and credits.
        /// </summary>
        public string[] labels = { "id", "bool allowDuplicates", "int playersBronze", "int playersBronzeRare", "int playersSilver", "int playersSilverRare", "int playersGold", "int playersGoldRare", "int playersDorvonia", "int playersLegendary", "string[] specificPlayers", "int equipmentBronze", "int equipmentBronzeRare", "int equipmentSilver", "int equipmentSilverRare", "int equipmentGold", "int equipmentGoldRare", "int equipmentDorvonia", "int equipmentLegendary", "string[] specificEquipment", "int credits" };
        private Pack[] _rows = new Pack[15];

        public SheetPack() { }

        /// <summary>
        /// Replaces the whole array. The named properties below read fixed indexes, Bronze1 at 0
        /// through DorvoniaEquipment at 14, so the row order here must stay in step with them.
        /// </summary>
        public void Init() {
            // Read against labels, "Bronze2" gives allowDuplicates true, playersBronze 2,
            // equipmentBronze 1 and equipmentBronzeRare 1, with all other counts 0, empty id lists
            // and 0 credits. Every row here has credits 0, and only WinCampaignEvent1 and
            // DorvoniaPlayer list a specific player, "Cricketer1".
            _rows = new Pack[] {
            	new Pack("Bronze1", true, 1, 0, 0, 0, 0, 0, 0, 0, new string[] { }, 2, 0, 0, 0, 0, 0, 0, 0, new string[] { }, 0),
            	new Pack("Bronze2", true, 2, 0, 0, 0, 0, 0, 0, 0, new string[] { }, 1, 1, 0, 0, 0, 0, 0, 0, new string[] { }, 0),
            	new Pack("BronzeRare1", true, 0, 1, 0, 0, 0, 0, 0, 0, new string[] { }, 3, 0, 0, 0, 0, 0, 0, 0, new string[] { }, 0),
            	new Pack("BronzeRare2", true, 0, 2, 0, 0, 0, 0, 0, 0, new string[] { }, 1, 1, 1, 0, 0, 0, 0, 0, new string[] { }, 0),
            	new Pack("Silver1", true, 1, 0, 1, 0, 0, 0, 0, 0, new string[] { }, 2, 0, 1, 0, 0, 0, 0, 0, new string[] { }, 0),
            	new Pack("Silver2", true, 1, 0, 2, 0, 0, 0, 0, 0, new string[] { }, 1, 0, 0, 0, 0, 0, 0, 0, new string[] { }, 0),
            	new Pack("SilverRare1", true, 0, 0, 0, 1, 0, 0, 0, 0, new string[] { }, 1, 1, 0, 0, 0, 0, 0, 0, new string[] { }, 0),
            	new Pack("SilverRare2", true, 0, 0, 0, 2, 0, 0, 0, 0, new string[] { }, 2, 1, 0, 0, 0, 0, 0, 0, new string[] { }, 0),
            	new Pack("SilverBronze12", true, 2, 0, 1, 0, 0, 0, 0, 0, new string[] { }, 1, 1, 0, 0, 0, 0, 0, 0, new string[] { }, 0),
            	new Pack("SilverBronze13", false, 3, 0, 1, 0, 0, 0, 0, 0, new string[] { }, 0, 2, 0, 0, 0, 0, 0, 0, new string[] { }, 0),
            	new Pack("SilverBronze111", false, 1, 1, 1, 0, 0, 0, 0, 0, new string[] { }, 0, 0, 0, 2, 0, 0, 0, 0, new string[] { }, 0),
            	new Pack("SilverBronze1111", false, 1, 1, 1, 1, 0, 0, 0, 0, new string[] { }, 0, 0, 0, 0, 1, 0, 0, 0, new string[] { }, 0),
            	new Pack("WinCampaignEvent1", false, 0, 0, 0, 0, 0, 0, 0, 0, new string[] { "Cricketer1" }, 0, 0, 0, 0, 0, 0, 0, 0, new string[] { }, 0),
            	new Pack("DorvoniaPlayer", false, 2, 0, 1, 0, 0, 0, 1, 0, new string[] { "Cricketer1" }, 0, 0, 0, 0, 0, 0, 0, 0, new string[] { }, 0),
            	new Pack("DorvoniaEquipment", false, 0, 0, 0, 0, 0, 0, 0, 0, new string[] { }, 3, 0, 2, 0, 1, 0, 1, 0, new string[] { }, 0)
            };
        }

        public IEnumerator GetEnumerator() {
            return new SheetEnumerator(this);
        }

        public int Length { get { return _rows.Length; } }
        public Pack this[int index] { get { return _rows[index]; } }

        /// <summary>
        /// Linear, case-sensitive scan over Pack ids that returns the first match, or null.
        /// </summary>
        public Pack this[string id] {
            get {
                for (int a = 0; a < _rows.Length; a++) {
                    if (_rows[a].id == id) { return _rows[a]; }
                }
                return null;
            }
        }

        public bool ContainsKey(string key) {
            for (int a = 0; a < _rows.Length; a++) {
                if (_rows[a].id == key) { return true; }
            }
            return false;
        }

        /// <summary>
        /// Returns the internal array itself, so changes to it show through every accessor.
        /// </summary>
        public Pack[] ToArray() { return _rows; }
        /// <summary>
        /// Picks an index from 0 to 14; the int overload of Range never returns its upper bound.
        /// </summary>
        public Pack Random() { return _rows[UnityEngine.Random.Range(0, _rows.Length)]; }

        public Pack Bronze1 { get { return _rows[0]; } }
        public Pack Bronze2 { get { return _rows[1]; } }
        public Pack BronzeRare1 { get { return _rows[2]; } }
        public Pack BronzeRare2 { get { return _rows[3]; } }
        public Pack Silver1 { get { return _rows[4]; } }
        public Pack Silver2 { get { return _rows[5]; } }
        public Pack SilverRare1 { get { return _rows[6]; } }
        public Pack SilverRare2 { get { return _rows[7]; } }
        public Pack SilverBronze12 { get { return _rows[8]; } }
        public Pack SilverBronze13 { get { return _rows[9]; } }
        public Pack SilverBronze111 { get { return _rows[10]; } }
        public Pack SilverBronze1111 { get { return _rows[11]; } }
        /// <summary>
        /// WinCampaignEvent1 has every count and credits at zero, so its single listed player id is
        /// its only non-zero or non-empty entry.
        /// </summary>
        public Pack WinCampaignEvent1 { get { return _rows[12]; } }
        public Pack DorvoniaPlayer { get { return _rows[13]; } }
        public Pack DorvoniaEquipment { get { return _rows[14]; } }

        private class SheetEnumerator : IEnumerator {
            SheetPack t;
            int idx = -1;
            public SheetEnumerator(SheetPack t) { this.t = t; }
            public bool MoveNext() {
                // Returns true 15 times, for indexes 0 to 14, then false.
                if (idx < t._rows.Length - 1) { idx++; return true; } return false;
            }
            public void Reset() { idx = -1; }
            public object Current { get { return t._rows[idx]; } }
        }
    }
}
