/*
 * List row data: a buff config entry and its active buff ID.
 */
using SoltaTo.PB.Table;

public class CityGainVO : LoopDataBase {
    public CityGainPB cfgTable { get; set; }
    public int curBuffId { get; set; }
}
