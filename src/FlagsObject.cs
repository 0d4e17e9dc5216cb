/*
 * Unity asset that maps country names to flag sprites. GetFlag returns the first entry whose name
 * matches, ignoring case, or logs an error and returns null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[CreateAssetMenu (fileName="Flags",menuName="Dorvonia/Flags", order=1)]
public class FlagsObject : ScriptableObject {
    [Serializable]
    public class FlagDict
    {
        public string country;
        public Sprite flag;
    }
    public List<FlagDict> flags;

    internal Sprite GetFlag(string nationality)
    {
        foreach (var f in flags)
            if (f.country.ToLower().Equals(nationality.ToLower()))
                return f.flag;

        Debug.LogError("COULDNT FIND FLAG : "+nationality);
        return null;
    }
}
