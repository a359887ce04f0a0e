// Stand-in for Mad Level Manager (MadLevelManager): the current level's name, and a level profile kept in PlayerPrefs.
using UnityEngine;

namespace MadLevelManager
{
    public static class MadLevel
    {
        public static string currentLevelName;
    }

    public static class MadLevelProfile
    {
        public static void SetCompleted(string levelName, bool completed) => SetLevelBoolean(levelName, "completed", completed);

        /// <summary>Kept as the PlayerPrefs int "&lt;level&gt;:&lt;property&gt;", 1 for true.</summary>
        public static void SetLevelBoolean(string levelName, string property, bool value) =>
            PlayerPrefs.SetInt(levelName + ":" + property, value ? 1 : 0);
    }
}
