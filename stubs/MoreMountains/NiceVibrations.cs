// Stand-in for the kit's MoreMountains.NiceVibrations: src/ names the namespace and calls nothing in it.
namespace MoreMountains.NiceVibrations
{
    internal static class MMVibrationManager { }
}
