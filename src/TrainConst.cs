/// <summary>
/// Attribute names that GetUnLockLevel searches in a barrack's attribute list to read each soldier
/// type's unlock level.
/// </summary>
public class TrainConst
{
    public const string UNLOCK_CAVALRY = "UnlockCavalryLv";

    public const string UNLOCK_INFANTRY = "UnlockInfantryLv";

    public const string UNLOCK_RANGE = "UnlockBowmanLv";

    public const string UNLOCK_CHARIOT = "UnlockVehicleLv";

    public const string UNLOCK_TRAP = "UnlockTrapLv";
}
