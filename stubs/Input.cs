// Stand-in for the Unity engine API: keyboard input and PlayerPrefs, kept in a plain file.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        Minus,
        Equals,
        LeftBracket,
        RightBracket
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key);
        }

        /// <summary>
        /// Presses the key for the next frame only.
        /// </summary>
        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        internal static void EndFrame()
        {
            pressed.Clear();
        }
    }

    /// <summary>
    /// Saved values, one "key=value" line each, written at once so that the next start reads them.
    /// </summary>
    public static class PlayerPrefs
    {
        public static string path = "PlayerPrefs.txt";

        public static float GetFloat(string key, float defaultValue)
        {
            return Read().TryGetValue(key, out string value)
                ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Dictionary<string, string> values = Read();
            values[key] = value.ToString(CultureInfo.InvariantCulture);
            File.WriteAllLines(path, values.Select(entry => entry.Key + "=" + entry.Value));
        }

        private static Dictionary<string, string> Read()
        {
            return !File.Exists(path) ? new Dictionary<string, string>()
                : File.ReadLines(path).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]);
        }
    }
}
