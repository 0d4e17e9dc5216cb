using System;
using UnityEngine;

/// <summary>
/// A cricketer as teams and matches use him, made from a roster entry by DownloadTeamsData.
/// Serializable so ObjectCopier can copy him.
/// </summary>
[Serializable]
public class Cricketer
{
    public enum BowlType { Fast, Medium, OffSpin, LegSpin }

    /// <summary>
    /// The roster index.
    /// </summary>
    public int id;
    public string firstName;
    public string lastName;
    public int kitNumber;

    public int bat_skillShotPower;
    public int bat_skillShotTiming;
    public int bat_skillAggression;
    public int bat_skillComposure;

    public int bowl_Skill;
    public int bowl_Accuracy;
    public int bowl_Speed;
    public bool bowl_RightHanded;
    public BowlType bowl_Type;

    /// <summary>
    /// The skills lie up to two points either side of the roster's overalls, in pairs that even
    /// out, so GetBattingOvr and GetBowlingOvr give back the roster's ratings; e.g. bat 80 on
    /// index 3 gives power 81 and timing 79.
    /// </summary>
    public Cricketer(DCricketer d)
    {
        id = d.index;
        firstName = d.Firstname;
        lastName = d.Lastname;
        kitNumber = d.ShirtNo;

        int p = d.index % 5 - 2, a = d.index / 5 % 5 - 2, s = d.index % 3 - 1;
        bat_skillShotPower = d.BatOverall + p;
        bat_skillShotTiming = d.BatOverall - p;
        bat_skillAggression = d.BatOverall + a;
        bat_skillComposure = d.BatOverall - a;

        bowl_Skill = d.BowlOverall + s;
        bowl_Accuracy = d.BowlOverall - s;
        bowl_Speed = d.BowlSpeed;
        bowl_RightHanded = d.BowlHand == DCricketer.eBowlHand.R;
        bowl_Type = (BowlType)Enum.Parse(typeof(BowlType), d.bowlType);
    }

    public string FullName()
    {
        return firstName + " " + lastName;
    }

    /// <summary>
    /// The name the roster prefers, first or last.
    /// </summary>
    public string PrefName()
    {
        return DCricketer.GetByIndex(id).PrefName();
    }

    /// <summary>
    /// The mean of the four batting skills.
    /// </summary>
    public int GetBattingOvr()
    {
        return (bat_skillShotPower + bat_skillShotTiming + bat_skillAggression + bat_skillComposure) / 4;
    }

    /// <summary>
    /// The mean of bowling skill and accuracy.
    /// </summary>
    public int GetBowlingOvr()
    {
        return (bowl_Skill + bowl_Accuracy) / 2;
    }

    /// <summary>
    /// Green from 85, yellow from 70, orange from 55, red below; speeds in kph are mostly green.
    /// </summary>
    public static Color GetStatColor(int value)
    {
        if (value >= 85) return new Color(0.2f, 0.8f, 0.2f);
        if (value >= 70) return new Color(0.95f, 0.8f, 0.1f);
        if (value >= 55) return new Color(1f, 0.5f, 0f);
        return new Color(0.9f, 0.2f, 0.2f);
    }
}
