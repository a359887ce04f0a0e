using MoreMountains.Tools;

/// <summary>
/// Marks the fail dialog, the object that carries its DialogManager.
/// </summary>
public class DialogFail : Singleton<DialogFail>
{
}
