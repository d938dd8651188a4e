/// <summary>
/// The item templates of the troop detail window.
/// </summary>
public enum TDItemType
{
    Statics,
    Tip,
    Group,
    Seperate,
}
