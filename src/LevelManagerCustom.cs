using MoreMountains.CorgiEngine;

/// <summary>
/// The level's LevelManager; fromMenu tells whether the level was started from the menu.
/// </summary>
public class LevelManagerCustom : LevelManager
{
    public static bool fromMenu;
}
