/*
 * Keeps one static table of string settings, filled from a downloaded comma-separated text or from
 * PlayerPrefs, with standardSettings as the fallback for reads. DownloadSettings is a coroutine
 * that stores the callback. It then downloads and parses the text, or reconciles memory with
 * PlayerPrefs when the last download was under ten minutes ago, and ends by calling DownloadEnded,
 * which runs the callback. Get, GetInt and GetIntOne read the shared table at any time, so reads
 * made before the coroutine finishes use whatever is already in memory or the standard value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Downloads the server settings, falling back to stored or standard values,
/// and calls back once the download has ended
/// </summary>
public class ServerSettings
{
    public string settingsURL = "http://settings.example/temp/set.txt";

    public static Dictionary<string, string> settings = new Dictionary<string, string>();
    /// <summary>
    /// Values Get falls back to when the live table lacks a key; each key constant below has an
    /// entry here.
    /// </summary>
    public static Dictionary<string, string> standardSettings = new Dictionary<string, string>()
    {
        { "version", "2" },
        { "plak", "false" },
        { "adv", "true" },
        { "admodulo", "1" },
        { "supsoni", "YOUR_SUPERSONIC_APP_KEY" },
        { "admo", "YOUR_ADMOB_AD_UNIT_ID" },
        { "fybe", "YOUR_FYBER_APP_ID" },
        { "fmo", "YOUR_FLYMOB_ZONE_ID" },
        { "fmp", "true" },
        { "frp", "0.1" },
        { "adovrmodulo", "2" },
        { "mbaig", "3" },
        { "ibfa", "0" },
        { "cdl", "2" },
        { "afm", "2" },
        { "wt20hsthre", "30" },
        { "crosspromomod", "2" },
        { "crosspromooff", "1" },
    };

    public const string FYBER = "fybe";
    public const string SUPERSONIC = "supsoni";
    public const string ADMOB = "admo";
    public const string FLYMOB = "fmo";
    public const string FLYMOBPRIORITY = "fmp";
    public const string FLYMOBREQUESTPERCENT = "frp";
    public const string PLAKC = "plak";
    public const string ADMODULUS = "admodulo";
    public const string ADVERTS = "adv";
    public const string ADOVERMODULUS = "adovrmodulo";
    public const string MATCHESBEFOREADSINGAME = "mbaig";
    public const string INNINGSBEFOREFIRSTAD = "ibfa";
    public const string COINSMULTIPLIER = "cdl";
    public const string ADSAFTERMATCHMODULO = "afm";
    public const string BATTERHIGHSCORETHRESHOLD = "wt20hsthre";
    public const string CROSSPROMOMODULO = "crosspromomod";
    public const string CROSSPROMOMODULOOFFSET = "crosspromooff";

    private System.Action afterDownload;
    
    /// <summary>
    /// Runs the stored callback whatever isComplete is, so callers learn that loading ended but not
    /// whether the download succeeded.
    /// </summary>
    public void DownloadEnded(bool isComplete)
    {
        if(afterDownload != null)
        {
            afterDownload();
        }
    }

    /// <summary>
    /// A key found in neither table makes the standardSettings indexer throw KeyNotFoundException,
    /// already while building the log message, so only keys listed in standardSettings are safe
    /// here.
    /// </summary>
    internal static string Get(string settingKey)
    {
        if (settings.ContainsKey(settingKey))
        {
            return settings[settingKey];
            
        }
        Debug.LogError("FAIL Get: " + settingKey + " : " + standardSettings[settingKey]);
        return standardSettings[settingKey];
    }

    /// <summary>
    /// A value that isn't an integer, such as "0.1" under "frp", comes back as 0, because TryParse
    /// writes 0 to its out value on failure.
    /// </summary>
    public static int GetInt(string settingKey)
    {
        int setting = 0;
        int.TryParse(Get(settingKey), out setting);
        return setting;
    }

    /// <summary>
    /// TryParse overwrites the starting 1 with 0 on failure, and any 0 is then turned into 1, so
    /// "abc" and "0" both give 1, "3" gives 3 and "-2" passes through as -2.
    /// </summary>
    public static int GetIntOne(string settingKey)
    {
        int setting = 1;
        int.TryParse(Get(settingKey), out setting);
        if(setting == 0)
        {
            Debug.LogError("Set IntOne for " + settingKey);
            setting = 1;
        }
        return setting;
    }

    /// <summary>
    /// The class is not a MonoBehaviour, so a caller has to run this with StartCoroutine; the
    /// callback fires once at the end on every path, including a failed or skipped download.
    /// </summary>
    public IEnumerator DownloadSettings(Action afterDownload)
    {
        this.afterDownload = afterDownload;
        Debug.Log("Download begin"); 
        int localVersion = PlayerPrefs.GetInt("ServerSettingVersion", 0);
        int lastDownloadTime = PlayerPrefs.GetInt("ServerSettingDownloadTime");

        Debug.LogWarning("Download server settings, current version " + localVersion);
        int onlineVersion = localVersion;

        bool success = false;
        // Both times are minutes since UTC midnight. Example: stored 600 and now 605 gives 5, so
        // the download is skipped; stored 600 and now 611 gives 11, so it proceeds.
        int howLongSince = (Mathf.Abs(lastDownloadTime - ((int)System.DateTime.UtcNow.TimeOfDay.TotalMinutes)));
        Debug.LogWarning("Last downloaded : " + howLongSince + " min ago");
        // Downloads at most once per 10 minutes, or when no download time is stored; otherwise the
        // stored PlayerPrefs copies are used.
        if (howLongSince > 10 || !PlayerPrefs.HasKey("ServerSettingDownloadTime"))
        {
            Debug.LogWarning("Trying to download settings data"); 
            WWW www = new WWW(settingsURL);
            Debug.LogWarning(www.progress * 100 +"% downloaded");
            // Yielding the WWW object suspends the coroutine until the request finishes, so the
            // progress logged above is read before any data arrives.
            yield return www;
            Debug.LogWarning("Version date server connection complete");
            if (www.error != null)
            {
                success = false;
                Debug.LogWarning("Using local server settings, error: " + www.error);
            }
            else
            {
                success = true;
                // Each line is split on commas and the first two fields are used: "adv,true" sets
                // adv to "true" in memory and in PlayerPrefs, while a line without a comma, such
                // as an empty last line, is skipped.
                string[] split = www.text.Split("\n"[0]);

                for (int i = 0; i < split.Length; i++)
                {
                    string[] kvp = split[i].Split(","[0]);
                    if (kvp.Length > 0)
                    {
                        string key = kvp[0];
                        if (kvp.Length > 1)
                        {
                            string value = kvp[1];
                            Debug.Log("SETTING : " + key + " : " + value);
                            if (settings.ContainsKey(key))
                            {
                                settings[key] = value;
                            }
                            else
                            {
                                settings.Add(key, value);
                            }
                            PlayerPrefs.SetString(key, value);
                        }
                    }
                }

                // Needs a "version" entry in settings, from this text or an earlier run, or the
                // indexer throws; a non-numeric version makes onlineVersion 0.
                int.TryParse(settings["version"], out onlineVersion);
                Debug.LogError("Online version " + onlineVersion + " vs local " + localVersion);
                if (localVersion >= onlineVersion)
                {
                    Debug.LogWarning("All up to date with version " + localVersion);
                }
                // The online version is stored even when it is lower than the local one, and the
                // download time is reset, starting a new ten-minute window.
                PlayerPrefs.SetInt("ServerSettingVersion", onlineVersion);
                PlayerPrefs.SetInt("ServerSettingDownloadTime", (int)System.DateTime.UtcNow.TimeOfDay.TotalMinutes);
            }
        }

        else
        {
            Debug.LogError("Too soon since last download, skipping and loading from PlayerPrefs");
            // Differences are gathered here and applied after the loop, because assigning to
            // settings while enumerating it throws InvalidOperationException.
            Dictionary<string,string> changes = new Dictionary<string, string>();

            if (settings.ContainsKey("version") && PlayerPrefs.HasKey("version"))
            {
                // int.Parse throws on a non-numeric version. When memory holds a newer version
                // than PlayerPrefs, for example 3 against 2, every live value overwrites the
                // stored one before the merge below.
                if (int.Parse(settings["version"]) > int.Parse(PlayerPrefs.GetString("version")))
                {
                    Debug.LogWarning("NEED TO OVERWRITE PLAYERPREFS: " + settings["version"] + " vs " + PlayerPrefs.GetString("version"));
                    foreach (var kvp in settings)
                    {
                        Debug.LogWarning("\tOverwite playerprefs : " + kvp.Key + " : " + kvp.Value + (PlayerPrefs.HasKey(kvp.Key) ? " from " + PlayerPrefs.GetString(kvp.Key) :string.Empty));
                        PlayerPrefs.SetString(kvp.Key, kvp.Value);
                    }
                }
            }
            
            // Standard keys missing from memory are loaded from PlayerPrefs, keys missing from
            // PlayerPrefs are seeded from memory; stored values that differ then replace the
            // in-memory ones.
            foreach (var kvp in standardSettings)
            {
                if (!settings.ContainsKey(kvp.Key) && PlayerPrefs.HasKey(kvp.Key))
                {
                    settings.Add(kvp.Key, PlayerPrefs.GetString(kvp.Key));
                }
            }
            foreach (var kvp in settings)
            {
                if(!PlayerPrefs.HasKey(kvp.Key))
                {
                    PlayerPrefs.SetString(kvp.Key, kvp.Value);
                }

                if(settings[kvp.Key] != PlayerPrefs.GetString(kvp.Key))
                {
                    changes.Add(kvp.Key, PlayerPrefs.GetString(kvp.Key));
                }
            }

            // Example: live adv "true" and stored adv "false" put adv into changes, and here the
            // live value becomes "false"; stored values win.
            foreach (var kvp in changes)
            {
                Debug.Log("\tGET : " + kvp.Key + " : " + settings[kvp.Key] + ", SET: " + PlayerPrefs.GetString(kvp.Key));
                settings[kvp.Key] = PlayerPrefs.GetString(kvp.Key);
            }
        }

        DownloadEnded(success);
    }
}
