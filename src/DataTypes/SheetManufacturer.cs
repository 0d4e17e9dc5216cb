/*
 * Holds a fixed table of five Manufacturer rows, each with an id, a display name, a logo path and
 * a description. It uses the same access pattern as the other sheets: Init fills the array, then
 * rows are read by position, by id through a linear scan, through named properties bound to fixed
 * indexes, at random, or by enumeration. Before Init the array holds five nulls, so id lookups
 * throw.
 */
using System.Collections;
using System;

namespace DataTypes {
    /// <summary>
    /// Row record; both constructors only store values.
    /// </summary>
    public class Manufacturer {
        public string id;
        public string name;
        /// <summary>
        /// Every row in Init passes string.Empty here, so no row has a logo path.
        /// </summary>
        public string pathToLogo;
        public string description;

        public Manufacturer() { }
        public Manufacturer(string id, string name, string pathToLogo, string description) { this.id = id; this.name = name; this.pathToLogo = pathToLogo; this.description = description; }
    }

    public class SheetManufacturer : IEnumerable {
        public DateTime updated = new DateTime(2017, 5, 28, 10, 45, 26);
        /// <summary>
        /// Headers follow the constructor's parameter order; the first two carry no type name.
        /// </summary>
        public string[] labels = { "id", "name", "string pathToLogo", "string description" };
        private Manufacturer[] _rows = new Manufacturer[5];

        public SheetManufacturer() { }

        /// <summary>
        /// Order matters: Manufacturer001 to Manufacturer005 below read indexes 0 to 4.
        /// </summary>
        public void Init() {
            _rows = new Manufacturer[] {
            	new Manufacturer("Manufacturer001","Xylox",string.Empty,"Based in Hungary, Xylox has built a reputation for strong-wearing cricketing equipment. A country not famous for its cricketing legacy has started building products that help budding young cricketers reach their potential."),
            	new Manufacturer("Manufacturer002","NINE",string.Empty,"The Nanotech Interseam NEtwork process was so influential in producing lightweight innerwear and shoes that the company went public in 2006 and never looked back. Apart from outfitting the Indian National Team, they sponsor a number of the best players in the world."),
            	new Manufacturer("Manufacturer003","Westen",string.Empty,"Helmut Zane's golfing equipment business took a sharp left-turn when they started crafting special one-off equipment for the Proteas. Since then, the venture has expanded globally with over $2.1 billion in cricketing-related sales last year."),
            	new Manufacturer("Manufacturer004","Zameen",string.Empty,"This multi-crore-rupee company has its origins in rural India. After owner Bajirao Singh made the switch to a state-of-the-art manufacturing plant in Noida, Zameen gear has been endorsed by the best players in the world."),
            	new Manufacturer("Manufacturer005","ZX",string.Empty,"ZX Systems are, simply put, the best bat builders in the business. Sinking $99 million into a proprietary willow-crafting system and following it up with a $600 million marketing campaign to sponsor the best batters has been a pathway to success for the Melbourne firm.")
            };
        }

        public IEnumerator GetEnumerator() {
            return new SheetEnumerator(this);
        }

        public int Length { get { return _rows.Length; } }
        /// <summary>
        /// Throws IndexOutOfRangeException for any index outside 0 to 4.
        /// </summary>
        public Manufacturer this[int index] { get { return _rows[index]; } }

        /// <summary>
        /// Returns the first exact id match, or null. An id such as "Manufacturer006" scans all
        /// five rows and returns null.
        /// </summary>
        public Manufacturer this[string id] {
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
        /// Returns the live internal array, not a copy.
        /// </summary>
        public Manufacturer[] ToArray() { return _rows; }
        /// <summary>
        /// Range(0, 5) yields 0 to 4, since the int overload excludes the maximum.
        /// </summary>
        public Manufacturer Random() { return _rows[UnityEngine.Random.Range(0, _rows.Length)]; }

        public Manufacturer Manufacturer001 { get { return _rows[0]; } }
        public Manufacturer Manufacturer002 { get { return _rows[1]; } }
        public Manufacturer Manufacturer003 { get { return _rows[2]; } }
        public Manufacturer Manufacturer004 { get { return _rows[3]; } }
        public Manufacturer Manufacturer005 { get { return _rows[4]; } }

        private class SheetEnumerator : IEnumerator {
            SheetManufacturer t;
            int idx = -1;
            public SheetEnumerator(SheetManufacturer t) { this.t = t; }
            public bool MoveNext() {
                // Returns true five times, for indexes 0 to 4, then false.
                if (idx < t._rows.Length - 1) { idx++; return true; } return false;
            }
            public void Reset() { idx = -1; }
            public object Current { get { return t._rows[idx]; } }
        }
    }
}
