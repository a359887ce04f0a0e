/// <summary>
/// The game's own event kinds, sent in a CorgiEngineCustomEvent.
/// </summary>
public enum CorgiEngineEventCustomTypes
{
    PlayerRevive
}
