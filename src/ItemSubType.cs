/// <summary>
/// Subtypes (ItemPB.Subtypes) of the resource items of type 1, one for each resource tab.
/// </summary>
public enum ItemSubType
{
    unDefined = 0,
    Food = 1101,
    Wood = 1102,
    Iron = 1103,
    Silver = 1104,
}
