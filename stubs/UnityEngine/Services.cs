// Stand-in for Unity's player services: PlayerPrefs (in memory), Application, Input, Debug, Resources, and the script attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key) => prefs.TryGetValue(key, out var value) && value is int i ? i : 0;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key) => prefs.TryGetValue(key, out var value) && value is string s ? s : "";
        public static void SetString(string key, string value) => prefs[key] = value;
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
        /// <summary>
        /// Only logs, and the run goes on, unlike a Unity player, which shuts down.
        /// </summary>
        public static void Quit() => Debug.Log("Quit");
    }

    public static class Input
    {
        public static bool GetKey(string name) => Engine.KeysHeld.Contains(name);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// A path with no resource behind it still gives an object in this stub, unlike Unity, which
    /// returns null.
    /// </summary>
    public static class Resources
    {
        /// <summary>No art ships: a blank placeholder prefab named after the path.</summary>
        public static Object Load(string path) => Engine.Prefab(path);
    }

    public class SerializeField : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }
}
