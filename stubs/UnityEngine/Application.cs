// Stand-in for the Unity engine's Application, PlayerPrefs, Debug, Random and Social. What the
// device would show (a web page) is printed; a screenshot is an empty file written at the frame's
// end, as the device writes it later; PlayerPrefs are kept in one file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public enum SystemLanguage { English, Japanese }

    public static class Application
    {
        public static SystemLanguage systemLanguage
        {
            // Any UI language but Japanese gives English here, whereas Unity reports the device's
            // own language.
            get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja" ? SystemLanguage.Japanese : SystemLanguage.English; }
        }

        /// <summary>
        /// Always false in this stub; in Unity it is true inside the editor.
        /// </summary>
        public static bool isEditor { get { return false; } }

        public static string persistentDataPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-game"); }
        }

        public static void OpenURL(string url) { Debug.Log("browser opens " + url); }
        public static void CaptureScreenshot(string filename) { Engine.screenshots.Add(filename); }
        public static void Quit()
        {
            Debug.Log("the application quits");
            Engine.QuitCalled = true;
        }
    }

    // Kept in persistentDataPath/PlayerPrefs.txt, one "key<TAB>value" a line.
    public static class PlayerPrefs
    {
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return int.Parse(GetString(key, defaultValue.ToString())); }
        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

        public static string GetString(string key, string defaultValue)
        {
            string value;
            return Load().TryGetValue(key, out value) ? value : defaultValue;
        }

        /// <summary>
        /// Rewrites the whole file on every call, so values persist at once; Unity keeps changes in
        /// memory until PlayerPrefs.Save or a normal quit.
        /// </summary>
        public static void SetString(string key, string value)
        {
            var prefs = Load();
            prefs[key] = value;
            var lines = new List<string>();
            foreach (var pair in prefs) lines.Add(pair.Key + "\t" + pair.Value);
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath(), lines);
        }

        private static string FilePath() { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }

        private static Dictionary<string, string> Load()
        {
            var prefs = new Dictionary<string, string>();
            if (!File.Exists(FilePath())) return prefs;
            foreach (string line in File.ReadAllLines(FilePath()))
            {
                string[] pair = line.Split('\t');
                prefs[pair[0]] = pair[1];
            }
            return prefs;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Social
    {
        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowLeaderboardUI();
    }

    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }
}
