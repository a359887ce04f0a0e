// Stand-in for UnityEngine.Analytics: src/ names the namespace and calls nothing in it.
namespace UnityEngine.Analytics
{
    internal static class AnalyticsEvent { }
}
