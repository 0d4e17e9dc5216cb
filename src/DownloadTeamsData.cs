using System.Collections.Generic;

/// <summary>
/// Makes the match cricketers from the roster (Data.Cricketer). Each roster index gets one
/// Cricketer, so teams and squads that hold the same player hold the same object.
/// </summary>
public static class DownloadTeamsData
{
    /// <summary>
    /// Set once the teams' data is in (TeamsData).
    /// </summary>
    public static bool hasDownloadedData;

    static Dictionary<int, Cricketer> cricketers = new Dictionary<int, Cricketer>();

    /// <summary>
    /// Makes every cricketer of a country, or of all countries for "All".
    /// </summary>
    public static void MakeAllCricketers(string country)
    {
        List<AttributeStruct> atts = new List<AttributeStruct>();
        atts.Add(new AttributeStruct() { attribute = DCricketer.eAttribute.Country, valueString = country });
        foreach (DCricketer d in DCricketer.GetDCricketersByAttributes(atts))
        {
            MakeCricketer(d.index);
        }
    }

    /// <summary>
    /// The cricketer of a roster index, made on first use; null for an index the roster lacks.
    /// </summary>
    public static Cricketer MakeCricketer(int index)
    {
        Cricketer c;
        if (!cricketers.TryGetValue(index, out c))
        {
            DCricketer d = DCricketer.GetByIndex(index);
            if (d == null)
                return null;
            c = new Cricketer(d);
            cricketers.Add(index, c);
        }
        return c;
    }
}
