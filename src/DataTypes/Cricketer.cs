/*
 * Subclass of DCricketer that adds no members and sets the same fifteen fields through its own
 * constructor. The parameterized constructor first runs the base parameterless constructor and
 * then assigns each field itself. The fields end up as they would by passing the same values to
 * DCricketer's matching constructor, and every DCricketer query and property applies to instances
 * of this class unchanged.
 */
using UnityEngine;

namespace DataTypes
{
    public class Cricketer : DCricketer
    {
        public Cricketer()
        {
        }

        public Cricketer(
            string id,
            string Firstname,
            string Lastname,
            int index,
            eBatType BatType,
            int BatOverall,
            eBowlHand BowlHand,
            string bowlType,
            int BowlSpeed,
            int BowlOverall,
            int ShirtNo,
            eNationality Nationality,
            int PreferredName,
            bool isKeeper,
            bool overrideLegendary
        )
        {
            this.id = id;
            this.Firstname = Firstname;
            this.Lastname = Lastname;
            this.index = index;
            this.BatType = BatType;
            this.BatOverall = BatOverall;
            this.BowlHand = BowlHand;
            this.bowlType = bowlType;
            this.BowlSpeed = BowlSpeed;
            this.BowlOverall = BowlOverall;
            this.ShirtNo = ShirtNo;
            this.Nationality = Nationality;
            this.PreferredName = PreferredName;
            this.isKeeper = isKeeper;
            this.overrideLegendary = overrideLegendary;
        }
    }
}
