/// <summary>
/// The game's own events, beside the Corgi Engine ones.
/// </summary>
public struct CorgiEngineCustomEvent
{
    public CorgiEngineEventCustomTypes EventType;

    public CorgiEngineCustomEvent(CorgiEngineEventCustomTypes eventType)
    {
        EventType = eventType;
    }
}
