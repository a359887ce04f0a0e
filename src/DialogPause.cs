using MoreMountains.Tools;

/// <summary>
/// Marks the pause dialog, the object that carries its DialogManager.
/// </summary>
public class DialogPause : Singleton<DialogPause>
{
}
