/*
 * Plain holder for troop info, march state, launcher ID and mass ID.
 */
using SoltaTo.PB.Proto;

public class MassDetailVO
{
    public TroopInfo Info { get; set; }

    public MassMarchStateEnum MarchState { get; set; }

    public int LauncherID { get; set; }

    public int MassID { get; set; }
}
