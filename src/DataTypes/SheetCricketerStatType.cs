/*
 * Defines stat types, each identified by an id string, and a sheet holding nine of them. The stat
 * types can be reached by position, by id, through fixed named properties, at random, or by
 * enumeration. Init must run before use, because until then the array holds nine null slots.
 */
namespace DataTypes
{
    public class CricketerStatType {
        public string id;
        public CricketerStatType() {}
        public CricketerStatType(string id) {
            this.id = id;
        }
    }

	public class SheetCricketerStatType : System.Collections.IEnumerable
	{
        public System.DateTime updated = new System.DateTime(2017,5,28,10,45,26);
        public string[] labels = new string[1] { "id" };

		/// <summary>
		/// Until Init runs, the id indexer and ContainsKey throw NullReferenceException on the
		/// first slot, and the named properties return null.
		/// </summary>
		private CricketerStatType[] _rows = new CricketerStatType[9];

        public SheetCricketerStatType() {
        }

        public void Init() {
             // The order of this list fixes the indices read by the named properties below, from
             // BatPower at 0 through BowlOverall at 8.
             _rows = new CricketerStatType[] { 	new CricketerStatType("BatPower"),
          	new CricketerStatType("BatTiming"),
          	new CricketerStatType("BatComposure"),
          	new CricketerStatType("BatAggression"),
          	new CricketerStatType("BowlAccuracy"),
          	new CricketerStatType("BowlConsistency"),
          	new CricketerStatType("BowlSpeed"),
          	new CricketerStatType("BatOverall"),
          	new CricketerStatType("BowlOverall") };
        }

		public System.Collections.IEnumerator GetEnumerator()
		{ return new SheetEnumerator(this); }

        public int Length {
            get { return _rows.Length; }
        }

        public CricketerStatType this[int index] {
            get { return _rows[index]; }
        }

        /// <summary>
        /// A linear search that returns the first row whose id matches exactly, case-sensitively,
        /// or null if none does.
        /// </summary>
        public CricketerStatType this[string id] {
            get {
                for (int a = 0; a < _rows.Length; a++) {
                    if (_rows[a].id == id)
                        return _rows[a];
                }
                return null;
            }
        }

        public bool ContainsKey(string key) {
            for (int a = 0; a < _rows.Length; a++) {
                if (_rows[a].id == key)
                    return true;
            }
            return false;
        }

        public CricketerStatType[] ToArray() {
            // Returns the internal array itself, so changes made to its slots alter the sheet.
            return _rows;
        }

        public CricketerStatType Random() {
            // UnityEngine.Random.Range with int arguments excludes the upper bound, so the index
            // falls between 0 and Length - 1.
            return _rows[UnityEngine.Random.Range(0, _rows.Length)];
        }

       	public CricketerStatType BatPower{ get {return _rows[0];} }
       	public CricketerStatType BatTiming{ get {return _rows[1];} }
       	public CricketerStatType BatComposure{ get {return _rows[2];} }
       	public CricketerStatType BatAggression{ get {return _rows[3];} }
       	public CricketerStatType BowlAccuracy{ get {return _rows[4];} }
       	public CricketerStatType BowlConsistency{ get {return _rows[5];} }
       	public CricketerStatType BowlSpeed{ get {return _rows[6];} }
       	public CricketerStatType BatOverall{ get {return _rows[7];} }
       	public CricketerStatType BowlOverall{ get {return _rows[8];} }

		private class SheetEnumerator : System.Collections.IEnumerator
		{
			private SheetCricketerStatType t;
			
			private int idx = -1;

			public SheetEnumerator(SheetCricketerStatType t) 
			{
				this.t = t;
			}

			public bool MoveNext() 
			{
				if (idx < t._rows.Length - 1)
				{
					idx++;
					return true;
				}
				return false;
			}

			public void Reset() 
			{
				idx = -1;
			}
			
			public object Current {get {return t._rows[idx];}}
		}
	}
}
