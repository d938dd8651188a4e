using System.Collections.Generic;
using SoltaTo.PB.Proto;
using Xunit;

public class CityTests
{
    static TroopInfo Troop(int playerId, params int[] nums)
    {
        var troop = new TroopInfo { pinfo = new BitPlayer { id = playerId } };
        foreach (int n in nums) troop.soldiers.Add(new SoldierInfo { num = n });
        return troop;
    }

    // Troop detail (reinforcements, rally members): the server's troop list is kept by player id;
    // a repeated id stops the load there, and the soldiers of a troop add up to its size.
    [Fact]
    public void TroopListKeepsTroopsUpToARepeatedPlayerAndCountsTheirSoldiers()
    {
        SoldierDataMgr mgr = new SoldierDataMgr();
        mgr.UpdateDict(new List<TroopInfo> { Troop(7, 100, 20), Troop(9, 5), Troop(7, 1), Troop(11, 3) });

        Assert.Equal(new[] { 7, 9 }, mgr.GetDict().Keys);
        Assert.Equal(120, mgr.CalSoldierSum(mgr.GetData(7).soldiers));
        Assert.Null(mgr.GetData(11));

        mgr.UpdateDict(new List<TroopInfo> { Troop(11, 3) });
        Assert.Equal(new[] { 11 }, mgr.GetDict().Keys);
    }
}
