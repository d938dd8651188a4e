/// <summary>
/// The blocks of the troop detail window.
/// </summary>
public enum TDDetailType
{
    Statics,
    SoldierTip,
    InfantryGroup,
    CavalryGroup,
    ArcherGroup,
    ChariotGroup,
    TrapTip,
    TrapGroup,
}
