/// <summary>
/// Where an ItemBase comes from: a prop of the bag or reward lists, an item of the storage, or a
/// piece of equipment.
/// </summary>
public enum ItemType
{
    propItem,
    inventoryItem,
    equipItem,
}
