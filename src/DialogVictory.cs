using MoreMountains.Tools;

/// <summary>
/// Marks the victory dialog, the object that carries its DialogManager.
/// </summary>
public class DialogVictory : Singleton<DialogVictory>
{
}
