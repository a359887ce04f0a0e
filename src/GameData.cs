/// <summary>
/// Holds compile-time string constants naming five achievements and one leaderboard, plus an enum
/// of two item kinds.
/// </summary>
public static class GPGSIds
{
    public const string achievement_archi_1 = "ACHIEVEMENT_ID_1";
    public const string achievement_archi_2 = "ACHIEVEMENT_ID_2";
    public const string achievement_archi_3 = "ACHIEVEMENT_ID_3";
    public const string achievement_archi_4 = "ACHIEVEMENT_ID_4";
    public const string achievement_archi_5 = "ACHIEVEMENT_ID_5";
    public const string leaderboard_top_level = "LEADERBOARD_ID";
}

public enum ItemsType
{
    /// <summary>
    /// With no explicit values, Sword is 0 and Star is 1.
    /// </summary>
    Sword,Star
}
