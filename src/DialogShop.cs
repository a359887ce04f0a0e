using MoreMountains.Tools;

/// <summary>
/// Marks the shop dialog, the object that carries its DialogManager.
/// </summary>
public class DialogShop : Singleton<DialogShop>
{
}
