/// <summary>
/// Plain data holders for quest, character and inventory entries, nested in one outer class. Every
/// property is a string, including counts, prices and percentages, so callers must parse numeric
/// values themselves. QuestItem pairs each of its two quests with a count and an icon, and
/// InventoryItem carries both a regular price and a sale price.
/// </summary>
public class ItemClass
{
    public class QuestItem
    {
        public string id { get; set; }
        public string nameLevel { get; set; }
        public string energy { get; set; }
        public string numQuest1 { get; set; }
        public string iconQuest1 { get; set; }
        public string numQuest2 { get; set; }
        public string iconQuest2 { get; set; }
    }
    public class CharacterItem
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }
        public string TypeMoney { get; set; }
        public string Price { get; set; }
    }
    public class InventoryItem
    {
        public string ID { get; set; }
        public string Package { get; set; }
        public string Icon { get; set; }
        public string TypeMoney { get; set; }
        public string Price { get; set; }
        public string Num { get; set; }
        public string TypeItem { get; set; }
        public string PercentSale { get; set; }
        public string PriceSale { get; set; }
    }
}
