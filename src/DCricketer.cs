/*
 * Describes a cricketer with batting and bowling ratings and answers filter queries over the
 * shared Data.Cricketer table. GetDCricketersByAttributes keeps each table entry for which
 * DoesHaveAttribute holds for every AttributeStruct in the list, so the conditions combine as AND.
 * The overall rating is the higher of the two ratings, and the role checks compare the two with a
 * margin of 5. GetByIndex and BuildList map numeric ids back to table entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DCricketer
{
    public string id;
    public string Firstname;
    public string Lastname;
    public int index;
    public eBatType BatType;
    public int BatOverall;
    public eBowlHand BowlHand;
    public string bowlType;
    public int BowlSpeed;
    public int BowlOverall;
    public int ShirtNo;
    public eNationality Nationality;
    public int PreferredName;
    public bool isKeeper;
    public bool overrideLegendary;

    public enum eBatType
    {
        R,
        L
    }

    public enum eBowlHand
    {
        R,
        L
    }

    public enum eNationality
    {
        India,
        Australia,
        SouthAfrica,
        England,
        WestIndies,
        NewZealand,
        SriLanka,
        Pakistan,
        Bangladesh,
        Zimbabwe,
        Ireland,
        Scotland,
        UAE,
        Afghanistan,
        Netherlands,
        Nepal
    }

    public DCricketer()
    {
    }

    public DCricketer(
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

    public bool IsBatter
    {
        get
        {
            // Counts as a batter only when batting beats bowling by more than 5, so 70 vs 64 is
            // true and 70 vs 65 is false; with a gap of 5 or less, neither IsBatter nor IsBowler
            // holds.
            return BatOverall>BowlOverall+5;
        }
    }

    public bool IsBowler
    {
        get
        {
            return BowlOverall > BatOverall + 5;
        }
    }

    /// <summary>
    /// An empty attribute list matches every entry, and the result keeps table order.
    /// </summary>
    internal static List<DCricketer> GetDCricketersByAttributes(List<AttributeStruct> atts)
    {
        var l = new List<DCricketer>();
        for (int i = 0; i < Data.Cricketer.Length; i++)
        {
            bool match = true;
            foreach (var a in atts)
            {
                if(!Data.Cricketer[i].DoesHaveAttribute(a.attribute,a.value,a.valueString,a.valueObject))
                {
                    match = false;
                    break;
                }
            }
            if (match)
                l.Add(Data.Cricketer[i]);
        }
        return l;
    }

    public bool DoesHaveAttribute(eAttribute attribute, int value=0, string valueString ="", object valueObject=null)
    {
        switch (attribute)
        {
            case eAttribute.OverallGreaterEqual:
                    return GetOvr() >= value;


            case eAttribute.NotDuplicate:
                if (valueObject == null)
                    return true;
                else
                {
                    // valueObject must be a List<int> of indexes that have already been chosen;
                    // any other type makes the cast throw.
                    return !((List<int>)valueObject).Contains(this.index);
                }


            case eAttribute.OverallLess:
                return GetOvr() < value;


            case eAttribute.Keeper:
                return isKeeper;


            case eAttribute.Batter:
                // Unlike IsBatter, this also passes near all-rounders: batting 60 and bowling 63
                // differ by 3 and pass, while 60 and 70 fail. The Bowler case mirrors it, so a
                // player within 5 matches both.
                return GetBattingOvr()>= GetBowlingOvr()||Math.Abs ( GetBattingOvr() - GetBowlingOvr() )<= 5;


            case eAttribute.Bowler:
                return GetBowlingOvr() >= GetBattingOvr() || Math.Abs(GetBattingOvr() - GetBowlingOvr()) <= 5;


            case eAttribute.Country:
                 // Spaces are stripped before parsing, so "South Africa" becomes SouthAfrica. The
                 // parse is case-sensitive and throws on a name not in eNationality, while "all"
                 // in any case matches everyone.
                 return (valueString.ToLower()=="all" ||Nationality== (eNationality)Enum.Parse(typeof(eNationality), valueString.Replace(" ",string.Empty)));
                


                default:
                return false;
        }
    }

    public enum eAttribute
    {
        OverallGreaterEqual,
        OverallLess,
        Keeper,
        Batter,
        Bowler,
        Country,
        NotDuplicate
    }

    /// <summary>
    /// Scans linearly, matching the index field rather than the array position; returns null when
    /// nothing matches.
    /// </summary>
    public static DCricketer GetByIndex(int index)
    {
        for (int i = 0; i < Data.Cricketer.Length; i++)
        {
            var c = Data.Cricketer[i];
            if (c.index == index)
                return c;
        }
        return null;
    }

    /// <summary>
    /// A PreferredName of 1 picks the last name; any other value, including 0, picks the first.
    /// </summary>
    public string PrefName()
    {
        if (PreferredName == 1)
            return Lastname;
        return Firstname;
    }

    public string FullName()
    {
        return Firstname + " " + Lastname;
    }

    public int GetBattingOvr()
    {
        return BatOverall;
    }

    public int GetBowlingOvr()
    {
        return BowlOverall;
    }

    /// <summary>
    /// For example, batting 72 and bowling 40 give 72.
    /// </summary>
    internal int GetOvr()
    {
        return Mathf.Max(GetBowlingOvr(), GetBattingOvr());
    }

    public override string ToString()
    {
        return FullName() + " // " + GetBattingOvr() + " // " + GetBowlingOvr();
    }

    /// <summary>
    /// Looks up each Cricketer's id against the index field; an id with no match adds a null, so
    /// the output keeps the input's count and order.
    /// </summary>
    internal static List<DCricketer> BuildList(List<Cricketer> list)
    {
        var cricks = new List<DCricketer>();
        foreach (var c in list)
            cricks.Add(DCricketer.GetByIndex(c.id));
        return cricks;
    }

    public static explicit operator string(DCricketer c)
    {
        return (c.ToString());
    }
}

/// <summary>
/// Holds one filter condition: value for the overall thresholds, valueString for Country,
/// valueObject for NotDuplicate.
/// </summary>
internal class AttributeStruct
{
    public DCricketer.eAttribute attribute;
    public int value;
    public string valueString=string.Empty;
    public object valueObject;
}
