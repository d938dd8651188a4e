/// <summary>
/// What a storage grid lists: props (InventoryMode is the same tab) or equipment.
/// </summary>
public enum Mode
{
    Prop,
    Equip,
    InventoryMode = Prop,
}
