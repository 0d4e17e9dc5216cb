/*
 * Holds one pack definition as plain public fields: an id, a duplicates flag, per-tier counts for
 * players and for equipment, an array of specific entries for each, and a credits amount. Nothing
 * in the class checks or uses these values; code that reads a Pack decides what the counts and the
 * flag mean.
 */
namespace DataTypes
{
    public class Pack {
        public string id;
        public bool allowDuplicates;
        public int playersBronze;
        public int playersBronzeRare;
        public int playersSilver;
        public int playersSilverRare;
        public int playersGold;
        public int playersGoldRare;
        public int playersDorvonia;
        public int playersLegendary;
        public string[] specificPlayers;
        public int equipmentBronze;
        public int equipmentBronzeRare;
        public int equipmentSilver;
        public int equipmentSilverRare;
        public int equipmentGold;
        public int equipmentGoldRare;
        public int equipmentDorvonia;
        public int equipmentLegendary;
        public string[] specificEquipment;
        public int credits;
        /// <summary>
        /// Leaves every field at its default value: null for id and both arrays, false for
        /// allowDuplicates, and zero for each count and for credits.
        /// </summary>
        public Pack() {}
        /// <summary>
        /// Copies each argument into the field of the same name with no checks, so negative counts
        /// or null arrays are kept as given. The arrays are stored by reference, so later changes
        /// to the caller's array show through this Pack. The arguments are positional and most are
        /// int, so swapping two counts still compiles.
        /// </summary>
        public Pack(string id, bool allowDuplicates, int playersBronze, int playersBronzeRare, int playersSilver, int playersSilverRare, int playersGold, int playersGoldRare, int playersDorvonia, int playersLegendary, string[] specificPlayers, int equipmentBronze, int equipmentBronzeRare, int equipmentSilver, int equipmentSilverRare, int equipmentGold, int equipmentGoldRare, int equipmentDorvonia, int equipmentLegendary, string[] specificEquipment, int credits) {
            this.id = id;
            this.allowDuplicates = allowDuplicates;
            this.playersBronze = playersBronze;
            this.playersBronzeRare = playersBronzeRare;
            this.playersSilver = playersSilver;
            this.playersSilverRare = playersSilverRare;
            this.playersGold = playersGold;
            this.playersGoldRare = playersGoldRare;
            this.playersDorvonia = playersDorvonia;
            this.playersLegendary = playersLegendary;
            this.specificPlayers = specificPlayers;
            this.equipmentBronze = equipmentBronze;
            this.equipmentBronzeRare = equipmentBronzeRare;
            this.equipmentSilver = equipmentSilver;
            this.equipmentSilverRare = equipmentSilverRare;
            this.equipmentGold = equipmentGold;
            this.equipmentGoldRare = equipmentGoldRare;
            this.equipmentDorvonia = equipmentDorvonia;
            this.equipmentLegendary = equipmentLegendary;
            this.specificEquipment = specificEquipment;
            this.credits = credits;
        }
    }
}
