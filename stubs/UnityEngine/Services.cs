// Stand-in for Unity's engine API (not the engine): time, log, preferences, application, scenes, input and device services.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json;

namespace UnityEngine
{
    /// <summary>The host's game clock.</summary>
    public static class Time
    {
        public static float deltaTime { get { return Host.deltaTime; } }
        public static float timeSinceLevelLoad { get { return Host.time - Host.levelLoadTime; } }
    }

    /// <summary>Writes to Host.Log (and stderr when Host.Verbose).</summary>
    public static class Debug
    {
        public static void Log(object message) { Host.Write(Convert.ToString(message)); }
        public static void LogWarning(object message) { Host.Write("Warning: " + message); }
        public static void LogError(object message) { Host.Write("Error: " + message); }
    }

    /// <summary>Key/value preferences, written to playerprefs.json under persistentDataPath on every change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;
        static string file;

        static Dictionary<string, object> Prefs
        {
            get
            {
                string path = Path.Combine(Application.persistentDataPath, "playerprefs.json");
                if (prefs == null || file != path)
                {
                    file = path;
                    prefs = File.Exists(path) ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(path)) : new Dictionary<string, object>();
                }
                return prefs;
            }
        }

        internal static void Reload() { prefs = null; }
        static void Set(string key, object value) { Prefs[key] = value; File.WriteAllText(file, JsonConvert.SerializeObject(prefs)); }

        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0) { return Prefs.TryGetValue(key, out object v) && (v is long || v is int) ? Convert.ToInt32(v) : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
    }

    /// <summary>Application paths and the old level API.</summary>
    public static class Application
    {
        /// <summary>Host.DataPath, created when missing.</summary>
        public static string persistentDataPath { get { Directory.CreateDirectory(Host.DataPath); return Host.DataPath; } }
        /// <summary>Index of the current scene in the order the scenes were registered.</summary>
        public static int loadedLevel { get { return Host.sceneIndex; } }
        public static void LoadLevel(string name) { Host.LoadScene(name); }
        /// <summary>No browser here: logs the address.</summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
    }

    /// <summary>Keyboard input pressed through Host.PressKey.</summary>
    public static class Input
    {
        /// <summary>True during the frame after Host.PressKey(key).</summary>
        public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
    }

    /// <summary>The keys the game reads.</summary>
    public enum KeyCode { None = 0, Escape = 27, F = 102, W = 119 }

    /// <summary>Master volume.</summary>
    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>Device information.</summary>
    public static class SystemInfo
    {
        /// <summary>Host.DeviceId.</summary>
        public static string deviceUniqueIdentifier { get { return Host.DeviceId; } }
    }

    /// <summary>The social platform: a local user that is not signed in anywhere.</summary>
    public static class Social
    {
        public static SocialPlatforms.ILocalUser localUser { get; } = new LocalUser();
        class LocalUser : SocialPlatforms.ILocalUser { public string id { get { return "0"; } } }
    }

    /// <summary>A download. No network exists: Host.WwwMap (env CRICKET_WWW_MAP, "prefix=target;...") maps a URL prefix to a local
    /// file or folder or to an http://127.0.0.1 (or localhost) server; other URLs fail. The request completes in the constructor.</summary>
    public class WWW
    {
        byte[] data;
        public string error { get; private set; }
        public bool isDone { get { return true; } }
        public float progress { get { return 1; } }
        public string text { get { return data == null ? "" : System.Text.Encoding.UTF8.GetString(data); } }
        /// <summary>A texture named after the URL when the download succeeded.</summary>
        public Texture texture { get; private set; }

        public WWW(string url)
        {
            try
            {
                var map = (Host.WwwMap ?? "").Split(';').Where(p => p.Contains('=')).Select(p => p.Split(new[] { '=' }, 2)).OrderByDescending(p => p[0].Length);
                string[] hit = map.FirstOrDefault(p => url.StartsWith(p[0]));
                string rest = hit == null ? null : url.Substring(hit[0].Length);
                if (hit == null || (hit[1].Contains("://") && !hit[1].StartsWith("http://127.0.0.1") && !hit[1].StartsWith("http://localhost")))
                    error = "Cannot resolve destination host";
                else if (hit[1].Contains("://"))
                {
                    using (var client = new HttpClient())
                    {
                        HttpResponseMessage r = client.GetAsync(hit[1] + rest).Result;
                        if (r.IsSuccessStatusCode) data = r.Content.ReadAsByteArrayAsync().Result;
                        else error = (int)r.StatusCode + " " + r.ReasonPhrase;
                    }
                }
                else
                {
                    rest = rest.Split('?')[0].TrimStart('/');
                    string path = rest.Length == 0 ? hit[1] : Path.Combine(hit[1], rest);
                    if (File.Exists(path)) data = File.ReadAllBytes(path);
                    else error = "404 Not Found";
                }
            }
            catch (Exception e) { error = e.GetBaseException().Message; }
            if (data != null) texture = new Texture { name = url };
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Scene loading through the scenes registered with Host.RegisterScene.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Host.LoadScene(sceneName); }
        public static void LoadScene(int sceneBuildIndex) { Host.LoadScene(sceneBuildIndex); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>The signed-in user.</summary>
    public interface ILocalUser { string id { get; } }
}

namespace UnityEngine.Cloud.Analytics
{
    /// <summary>Analytics: events are written to the log.</summary>
    public static class UnityAnalytics
    {
        public static void StartSDK(string projectId) { Debug.Log("Analytics: started " + projectId); }
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Debug.Log("Analytics: " + customEventName + " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)));
        }
    }
}
