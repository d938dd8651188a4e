/// <summary>
/// Data for joining one rally.
/// </summary>
public class JoinMassVO
{
    public int MassID { get; set; }

    public int MaxSoldierAmt { get; set; }

    public int EnemyCastleID { get; set; }
}
