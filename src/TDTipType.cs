/// <summary>
/// The line a troop detail tip shows: soldiers in the city or trap volume.
/// </summary>
public enum TDTipType
{
    Soldier,
    Trap,
}
