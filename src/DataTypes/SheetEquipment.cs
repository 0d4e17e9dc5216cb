/*
 * Holds a fixed table of 30 equipment rows, bats then shoes. Each row is an Equipment record with
 * an id, the stat types it affects, an increase amount, a lower and an upper card type, and a
 * manufacturer. Init must run before any lookup: until then the table is 30 null slots, so the id
 * indexer and ContainsKey throw NullReferenceException on the first slot. After Init, rows are
 * reached by position, by id through a linear scan, by named properties that hard-code positions,
 * at random, or by enumeration through a nested enumerator that reads the live array.
 */
using System.Collections;
using System;

namespace DataTypes {
    /// <summary>
    /// Plain row record; both constructors only store values, and the parameterless one leaves
    /// every field at its default (null or 0).
    /// </summary>
    public class Equipment {
        public string id;
        /// <summary>
        /// Every row in Init supplies a one-element array: BatOverall for bats, BowlOverall for
        /// shoes.
        /// </summary>
        public CricketerStatType[] stats;
        /// <summary>
        /// Values in Init range from 1 to 5; the 5 appears only on Bat007 and Shoe007, the two rows
        /// whose base and max card type are both SilverRare.
        /// </summary>
        public float increase;
        /// <summary>
        /// In Init, baseRequired is either equal to maxAllowed or the plain tier whose rare variant
        /// is maxAllowed, such as Bronze with BronzeRare.
        /// </summary>
        public PlayerCardType baseRequired;
        public PlayerCardType maxAllowed;
        public Manufacturer manufacturer;
        public string name;

        public Equipment() { }
        public Equipment(string id, CricketerStatType[] stats, float increase, PlayerCardType baseRequired, PlayerCardType maxAllowed, Manufacturer manufacturer, string name) { this.id = id; this.stats = stats; this.increase = increase; this.baseRequired = baseRequired; this.maxAllowed = maxAllowed; this.manufacturer = manufacturer; this.name = name; }
    }

    public class SheetEquipment : IEnumerable {
        /// <summary>
        /// Fixed timestamp set at construction; nothing in this class reads it.
        /// </summary>
        public DateTime updated = new DateTime(2017, 5, 28, 10, 45, 26);
        /// <summary>
        /// Column headers, one per constructor parameter in the same order; only the first carries
        /// no type name.
        /// </summary>
        public string[] labels = { "id", "CricketerStatType[] stats", "float increase", "PlayerCardType baseRequired", "PlayerCardType maxAllowed", "Manufacturer manufacturer", "string name" };
        /// <summary>
        /// Placeholder of 30 null slots until Init replaces the array; Length already reports 30
        /// before Init.
        /// </summary>
        private Equipment[] _rows = new Equipment[30];

        public SheetEquipment() { }

        /// <summary>
        /// Replaces the whole array on each call, so rows fetched earlier stay separate objects
        /// from the new ones. Row order is load-bearing: the named properties below read fixed
        /// indexes, Bat001 at 0 through Shoe015 at 29, so inserting or reordering a row shifts what
        /// they return.
        /// </summary>
        public void Init() {
            _rows = new Equipment[] {
            	new Equipment("Bat001", new CricketerStatType[] { Data.CricketerStatType.BatOverall }, 1f, Data.PlayerCardType.Bronze, Data.PlayerCardType.BronzeRare, Data.Manufacturer.Manufacturer001,"Generic Bat 1"),
            	new Equipment("Bat002", new CricketerStatType[] { Data.CricketerStatType.BatOverall }, 2f, Data.PlayerCardType.Bronze, Data.PlayerCardType.BronzeRare, Data.Manufacturer.Manufacturer002,"Generic Bat 2"),
            	new Equipment("Bat003", new CricketerStatType[] { Data.CricketerStatType.BatOverall }, 3f, Data.PlayerCardType.Bronze, Data.PlayerCardType.BronzeRare, Data.Manufacturer.Manufacturer003,"Generic Bat 3"),
            	new Equipment("Bat004", new CricketerStatType[] { Data.CricketerStatType.BatOverall }, 1f, Data.PlayerCardType.Silver, Data.PlayerCardType.SilverRare, Data.Manufacturer.Manufacturer001,"Generic Bat 4"),
            	new Equipment("Bat005", new CricketerStatType[] { Data.CricketerStatType.BatOverall }, 2f, Data.PlayerCardType.Silver, Data.PlayerCardType.SilverRare, Data.Manufacturer.Manufacturer002,"Generic Bat 5"),
            	new Equipment("Bat006", new CricketerStatType[] { Data.CricketerStatType.BatOverall }, 3f, Data.PlayerCardType.Silver, Data.PlayerCardType.SilverRare, Data.Manufacturer.Manufacturer003,"Gilchrist III"),
            	new Equipment("Bat007", new CricketerStatType[] { Data.CricketerStatType.BatOverall }, 5f, Data.PlayerCardType.SilverRare, Data.PlayerCardType.SilverRare, Data.Manufacturer.Manufacturer004,"Generic Bat 7"),
            	new Equipment("Bat008", new CricketerStatType[] { Data.CricketerStatType.BatOverall }, 2f, Data.PlayerCardType.Gold, Data.PlayerCardType.GoldRare, Data.Manufacturer.Manufacturer005,"Supermax"),
            	new Equipment("Bat009", new CricketerStatType[] { Data.CricketerStatType.BatOverall }, 3f, Data.PlayerCardType.GoldRare, Data.PlayerCardType.GoldRare, Data.Manufacturer.Manufacturer002,"Generic Bat 9"),
            	new Equipment("Bat010", new CricketerStatType[] { Data.CricketerStatType.BatOverall }, 4f, Data.PlayerCardType.GoldRare, Data.PlayerCardType.GoldRare, Data.Manufacturer.Manufacturer003,"Generic Bat 10"),
            	new Equipment("Bat011", new CricketerStatType[] { Data.CricketerStatType.BatOverall }, 1f, Data.PlayerCardType.Dorvonia, Data.PlayerCardType.Dorvonia, Data.Manufacturer.Manufacturer001,"Generic Bat 11"),
            	new Equipment("Bat012", new CricketerStatType[] { Data.CricketerStatType.BatOverall }, 2f, Data.PlayerCardType.Dorvonia, Data.PlayerCardType.Dorvonia, Data.Manufacturer.Manufacturer003,"Gilchrist IV"),
            	new Equipment("Bat013", new CricketerStatType[] { Data.CricketerStatType.BatOverall }, 3f, Data.PlayerCardType.Dorvonia, Data.PlayerCardType.Dorvonia, Data.Manufacturer.Manufacturer004,"Generic Bat 13"),
            	new Equipment("Bat014", new CricketerStatType[] { Data.CricketerStatType.BatOverall }, 1f, Data.PlayerCardType.Legendary, Data.PlayerCardType.Legendary, Data.Manufacturer.Manufacturer004,"Generic Bat 14"),
            	new Equipment("Bat015", new CricketerStatType[] { Data.CricketerStatType.BatOverall }, 2f, Data.PlayerCardType.Legendary, Data.PlayerCardType.Legendary, Data.Manufacturer.Manufacturer005,"Hypermax"),
            	new Equipment("Shoe001", new CricketerStatType[] { Data.CricketerStatType.BowlOverall }, 1f, Data.PlayerCardType.Bronze, Data.PlayerCardType.BronzeRare, Data.Manufacturer.Manufacturer001,"Generic Shoe 1"),
            	new Equipment("Shoe002", new CricketerStatType[] { Data.CricketerStatType.BowlOverall }, 2f, Data.PlayerCardType.Bronze, Data.PlayerCardType.BronzeRare, Data.Manufacturer.Manufacturer002,"Generic Shoe 2"),
            	new Equipment("Shoe003", new CricketerStatType[] { Data.CricketerStatType.BowlOverall }, 3f, Data.PlayerCardType.Bronze, Data.PlayerCardType.BronzeRare, Data.Manufacturer.Manufacturer003,"Generic Shoe 3"),
            	new Equipment("Shoe004", new CricketerStatType[] { Data.CricketerStatType.BowlOverall }, 1f, Data.PlayerCardType.Silver, Data.PlayerCardType.SilverRare, Data.Manufacturer.Manufacturer001,"Generic Shoe 4"),
            	new Equipment("Shoe005", new CricketerStatType[] { Data.CricketerStatType.BowlOverall }, 2f, Data.PlayerCardType.Silver, Data.PlayerCardType.SilverRare, Data.Manufacturer.Manufacturer002,"Generic Shoe 5"),
            	new Equipment("Shoe006", new CricketerStatType[] { Data.CricketerStatType.BowlOverall }, 3f, Data.PlayerCardType.Silver, Data.PlayerCardType.SilverRare, Data.Manufacturer.Manufacturer003,"Generic Shoe 6"),
            	new Equipment("Shoe007", new CricketerStatType[] { Data.CricketerStatType.BowlOverall }, 5f, Data.PlayerCardType.SilverRare, Data.PlayerCardType.SilverRare, Data.Manufacturer.Manufacturer004,"Generic Shoe 7"),
            	new Equipment("Shoe008", new CricketerStatType[] { Data.CricketerStatType.BowlOverall }, 2f, Data.PlayerCardType.Gold, Data.PlayerCardType.GoldRare, Data.Manufacturer.Manufacturer005,"Generic Shoe 8"),
            	new Equipment("Shoe009", new CricketerStatType[] { Data.CricketerStatType.BowlOverall }, 3f, Data.PlayerCardType.GoldRare, Data.PlayerCardType.GoldRare, Data.Manufacturer.Manufacturer002,"Generic Shoe 9"),
            	new Equipment("Shoe010", new CricketerStatType[] { Data.CricketerStatType.BowlOverall }, 4f, Data.PlayerCardType.GoldRare, Data.PlayerCardType.GoldRare, Data.Manufacturer.Manufacturer003,"Generic Shoe 10"),
            	new Equipment("Shoe011", new CricketerStatType[] { Data.CricketerStatType.BowlOverall }, 1f, Data.PlayerCardType.Dorvonia, Data.PlayerCardType.Dorvonia, Data.Manufacturer.Manufacturer001,"Generic Shoe 11"),
            	new Equipment("Shoe012", new CricketerStatType[] { Data.CricketerStatType.BowlOverall }, 2f, Data.PlayerCardType.Dorvonia, Data.PlayerCardType.Dorvonia, Data.Manufacturer.Manufacturer003,"Generic Shoe 12"),
            	new Equipment("Shoe013", new CricketerStatType[] { Data.CricketerStatType.BowlOverall }, 3f, Data.PlayerCardType.Dorvonia, Data.PlayerCardType.Dorvonia, Data.Manufacturer.Manufacturer004,"Generic Shoe 13"),
            	new Equipment("Shoe014", new CricketerStatType[] { Data.CricketerStatType.BowlOverall }, 1f, Data.PlayerCardType.Legendary, Data.PlayerCardType.Legendary, Data.Manufacturer.Manufacturer004,"Generic Shoe 14"),
            	new Equipment("Shoe015", new CricketerStatType[] { Data.CricketerStatType.BowlOverall }, 2f, Data.PlayerCardType.Legendary, Data.PlayerCardType.Legendary, Data.Manufacturer.Manufacturer005,"Generic Shoe 15")
            };
        }

        /// <summary>
        /// Enumerates in array order; each call returns a fresh enumerator positioned before the
        /// first row.
        /// </summary>
        public IEnumerator GetEnumerator() {
            return new SheetEnumerator(this);
        }

        public int Length { get { return _rows.Length; } }
        /// <summary>
        /// Positional access with no bounds handling: an index outside 0 to 29 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public Equipment this[int index] { get { return _rows[index]; } }

        /// <summary>
        /// Linear scan that returns the first row whose id matches exactly (case-sensitive ordinal
        /// comparison), or null when none does. For example, "Shoe001" is found on the sixteenth
        /// comparison at index 15, while "shoe001" returns null.
        /// </summary>
        public Equipment this[string id] {
            get {
                for (int a = 0; a < _rows.Length; a++) {
                    if (_rows[a].id == id) { return _rows[a]; }
                }
                return null;
            }
        }

        /// <summary>
        /// Same scan as the string indexer, but it only answers whether a match exists. A caller
        /// that needs the row can use the indexer and test for null instead of scanning twice.
        /// </summary>
        public bool ContainsKey(string key) {
            for (int a = 0; a < _rows.Length; a++) {
                if (_rows[a].id == key) { return true; }
            }
            return false;
        }

        /// <summary>
        /// Returns the internal array itself, not a copy, so writing into it changes what every
        /// accessor returns.
        /// </summary>
        public Equipment[] ToArray() { return _rows; }
        /// <summary>
        /// UnityEngine.Random.Range with int arguments excludes the upper bound, so the index runs
        /// from 0 to Length - 1 and every row, including the last, can be picked.
        /// </summary>
        public Equipment Random() { return _rows[UnityEngine.Random.Range(0, _rows.Length)]; }

        /// <summary>
        /// Each property returns the row at a hard-coded index, which matches its id only while
        /// Init keeps the current order; no lookup by id happens here.
        /// </summary>
        public Equipment Bat001 { get { return _rows[0]; } }
        public Equipment Bat002 { get { return _rows[1]; } }
        public Equipment Bat003 { get { return _rows[2]; } }
        public Equipment Bat004 { get { return _rows[3]; } }
        public Equipment Bat005 { get { return _rows[4]; } }
        public Equipment Bat006 { get { return _rows[5]; } }
        public Equipment Bat007 { get { return _rows[6]; } }
        public Equipment Bat008 { get { return _rows[7]; } }
        public Equipment Bat009 { get { return _rows[8]; } }
        public Equipment Bat010 { get { return _rows[9]; } }
        public Equipment Bat011 { get { return _rows[10]; } }
        public Equipment Bat012 { get { return _rows[11]; } }
        public Equipment Bat013 { get { return _rows[12]; } }
        public Equipment Bat014 { get { return _rows[13]; } }
        public Equipment Bat015 { get { return _rows[14]; } }
        public Equipment Shoe001 { get { return _rows[15]; } }
        public Equipment Shoe002 { get { return _rows[16]; } }
        public Equipment Shoe003 { get { return _rows[17]; } }
        public Equipment Shoe004 { get { return _rows[18]; } }
        public Equipment Shoe005 { get { return _rows[19]; } }
        public Equipment Shoe006 { get { return _rows[20]; } }
        public Equipment Shoe007 { get { return _rows[21]; } }
        public Equipment Shoe008 { get { return _rows[22]; } }
        public Equipment Shoe009 { get { return _rows[23]; } }
        public Equipment Shoe010 { get { return _rows[24]; } }
        public Equipment Shoe011 { get { return _rows[25]; } }
        public Equipment Shoe012 { get { return _rows[26]; } }
        public Equipment Shoe013 { get { return _rows[27]; } }
        public Equipment Shoe014 { get { return _rows[28]; } }
        public Equipment Shoe015 { get { return _rows[29]; } }

        /// <summary>
        /// Cursor over the owning sheet's array that reads t._rows on every call, so an Init during
        /// enumeration switches it to the new array.
        /// </summary>
        private class SheetEnumerator : IEnumerator {
            SheetEquipment t;
            /// <summary>
            /// Starts at -1 so the first MoveNext lands on index 0; reading Current before that
            /// throws IndexOutOfRangeException.
            /// </summary>
            int idx = -1;
            public SheetEnumerator(SheetEquipment t) { this.t = t; }
            public bool MoveNext() {
                // Advances only while another row remains: with 30 rows it returns true 30 times
                // (idx 0 to 29), then false, leaving idx on the last row.
                if (idx < t._rows.Length - 1) { idx++; return true; } return false;
            }
            public void Reset() { idx = -1; }
            /// <summary>
            /// Returned as object because the non-generic IEnumerator is used; a typed foreach
            /// variable casts each element back to Equipment.
            /// </summary>
            public object Current { get { return t._rows[idx]; } }
        }
    }
}
