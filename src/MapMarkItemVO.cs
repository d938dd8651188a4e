/*
 * Wraps one map mark's MapLabel as a data entry for the looping list.
 */
using SoltaTo.PB.Proto;

public class MapMarkItemVO : LoopDataBase
{
    public MapLabel Info
    {
        get;
        set;
    }
}
