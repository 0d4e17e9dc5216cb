using System.Collections.Generic;

/// <summary>
/// Codes that give CR, once each. The game's list came from its server, which this project
/// does not have, so no codes are served unless codes is filled.
/// </summary>
public static class UnlockCodeManager
{
    public static bool hasDownloadedData = true;
    public static List<UnlockCode> codes = new List<UnlockCode>();

    /// <summary>
    /// The CR of a served code not used before, which then counts as used (PlayerData.
    /// codesUsed_new); 0 otherwise.
    /// </summary>
    public static int UnlockCode(string code)
    {
        UnlockCode c = codes.Find(r => r.code == code);
        if (c == null || PlayerData.codesUsed_new.Contains(code))
            return 0;
        PlayerData.codesUsed_new.Add(code);
        return c.credits;
    }
}
