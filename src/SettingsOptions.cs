/*
 * Static helpers that read and write integer settings in PlayerPrefs, plus wrappers that delete
 * saved tournaments, sequences or the whole save and then persist the change. A setting counts as
 * active only when its value is 1.
 */
using UnityEngine;

public class SettingsOptions
{
    /// <summary>
    /// A missing key is logged, stored with defaultValue and returned, so later reads find it.
    /// </summary>
    public static int GetSettingValue(string name, int defaultValue = 0)
    {
        if (PlayerPrefs.HasKey(name))
        {
            return PlayerPrefs.GetInt(name);
        }
        Debug.LogError("NO SETTING FOUND WITH NAME " + name);
        PlayerPrefs.SetInt(name, defaultValue);
        return defaultValue;
    }

    public static bool IsSettingActive(string name)
    {
        return GetSettingValue(name) == 1;
    }

    /// <summary>
    /// Any value other than 1, including a key never set (read as 0), becomes 1.
    /// </summary>
    public static void ToggleSettingValue(string name)
    {
        if (PlayerPrefs.GetInt(name) == 1)
        {
            PlayerPrefs.SetInt(name, 0);
        }
        else
        {
            PlayerPrefs.SetInt(name, 1);
        }
    }
    /// <summary>
    /// Moves to the option after the current value: with {0, 1, 2}, current 2 gives options[0]. If
    /// the value is not found, i ends at Length, so with three options (3+1)%3 = 1 selects
    /// options[1].
    /// </summary>
    public static void ToggleSettingValue(string name, int[] options)
    {
        int currentValue = PlayerPrefs.GetInt(name);
        int i = 0;

        for(i = 0; i < options.Length; i++)
        {
            if (options[i] == currentValue)
                break;
        }

        PlayerPrefs.SetInt(name, options[((i + 1) % options.Length)]);
    }

    public static void SetSettingValue(string name, int value)
    {
        PlayerPrefs.SetInt(name, value);
    }
    /// <summary>
    /// Stores value if it is one of the options. Otherwise i ends at Length, and i % Length = 0
    /// stores options[0].
    /// </summary>
    public static void SetSettingValue(string name, int value, int[] options)
    {
        int i = 0;
        for (i = 0; i < options.Length; i++)
        {
            if (options[i] == value)
                break;
        }

        PlayerPrefs.SetInt(name, options[(i % options.Length)]);
    }
    public static void sDeleteAllTournaments()
    {
        PlayerData.DeleteAllTournaments();
        SaveLoad.Save();
    }
    public static void sDeleteTournament(int id)
    {
        PlayerData.DeleteTournament(id);
        SaveLoad.Save();
    }
    public static void sDeleteSequence(string id)
    {
        PlayerData.DeleteSequenceMatches(id);
        SaveLoad.Save();
    }

    public static void sDeleteSaveData()
    {
        SaveLoad.FreshNewSave();
    }
}
