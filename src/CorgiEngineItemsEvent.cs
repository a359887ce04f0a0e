/// <summary>
/// Event for a change in the level's items: NumberItems is added to the count of itemsType.
/// </summary>
public struct CorgiEngineItemsEvent
{
    public ItemsType itemsType;
    public int NumberItems;

    public CorgiEngineItemsEvent(ItemsType itemsType, int numberItems)
    {
        this.itemsType = itemsType;
        NumberItems = numberItems;
    }
}
