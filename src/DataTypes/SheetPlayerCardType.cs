/*
 * Holds a fixed table of eight card-type rows, each an id with three integers, listed from
 * Legendary down to Bronze. It exposes them with the same access pattern as the other sheets,
 * which needs Init to run first.
 */
using System.Collections;
using System;

namespace DataTypes {
    public class PlayerCardType {
        public string id;
        /// <summary>
        /// The label for this column is "int value". Silver and SilverRare share 40, so this value
        /// alone does not tell those two apart.
        /// </summary>
        public int _value;
        /// <summary>
        /// For Bronze through Dorvonia, threshold and maxValue in Init form adjacent ranges with no
        /// overlap: 35–68, 69–73, 74–80, 81–82, 83–86, 87–90 and 91–100. Legendary spans 0–100 and
        /// so overlaps all of them.
        /// </summary>
        public int threshold;
        public int maxValue;

        public PlayerCardType() { }
        public PlayerCardType(string id, int _value, int threshold, int maxValue) { this.id = id; this._value = _value; this.threshold = threshold; this.maxValue = maxValue; }
    }

    public class SheetPlayerCardType : IEnumerable {
        public DateTime updated = new DateTime(2017, 5, 28, 10, 45, 26);
        public string[] labels = { "id", "int value", "int threshold", "int maxValue" };
        private PlayerCardType[] _rows = new PlayerCardType[8];

        public SheetPlayerCardType() { }

        /// <summary>
        /// Rows run from highest to lowest. The named properties below read indexes 0 to 7 in this
        /// order, so reordering rows changes what they return.
        /// </summary>
        public void Init() {
            _rows = new PlayerCardType[] {
            	new PlayerCardType("Legendary", 80, 0, 100),
            	new PlayerCardType("Dorvonia", 70, 91, 100),
            	new PlayerCardType("GoldRare", 60, 87, 90),
            	new PlayerCardType("Gold", 50, 83, 86),
            	new PlayerCardType("SilverRare", 40, 81, 82),
            	new PlayerCardType("Silver", 40, 74, 80),
            	new PlayerCardType("BronzeRare", 20, 69, 73),
            	new PlayerCardType("Bronze", 10, 35, 68)
            };
        }

        public IEnumerator GetEnumerator() {
            return new SheetEnumerator(this);
        }

        public int Length { get { return _rows.Length; } }
        public PlayerCardType this[int index] { get { return _rows[index]; } }

        /// <summary>
        /// Returns the first exact id match, or null. "Bronze" is found only on the eighth
        /// comparison, at index 7.
        /// </summary>
        public PlayerCardType this[string id] {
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

        public PlayerCardType[] ToArray() { return _rows; }
        public PlayerCardType Random() { return _rows[UnityEngine.Random.Range(0, _rows.Length)]; }

        public PlayerCardType Legendary { get { return _rows[0]; } }
        public PlayerCardType Dorvonia { get { return _rows[1]; } }
        public PlayerCardType GoldRare { get { return _rows[2]; } }
        public PlayerCardType Gold { get { return _rows[3]; } }
        public PlayerCardType SilverRare { get { return _rows[4]; } }
        public PlayerCardType Silver { get { return _rows[5]; } }
        public PlayerCardType BronzeRare { get { return _rows[6]; } }
        public PlayerCardType Bronze { get { return _rows[7]; } }

        private class SheetEnumerator : IEnumerator {
            SheetPlayerCardType t;
            int idx = -1;
            public SheetEnumerator(SheetPlayerCardType t) { this.t = t; }
            public bool MoveNext() {
                if (idx < t._rows.Length - 1) { idx++; return true; } return false;
            }
            public void Reset() { idx = -1; }
            public object Current { get { return t._rows[idx]; } }
        }
    }
}
