using SoltaTo.PB.Proto;
using Xunit;

// Lord, lion, equipment and VIP jobs: their proxies, windows and most data managers wait for AppFacade,
// so these tests feed the data managers in the build the server's messages as the proxies do.
public class HeroTests
{
    [Fact]
    public void VipPushUpdatesLevelAndPoints()
    {
        var vip = new VIPDataMgr();
        vip.UpdateVipInfo(new VipInfoPush { vip_level = 3, vip_point = 450 });
        Assert.Equal(3, vip.VipInfo.level);
        Assert.Equal(450, vip.VipInfo.point);
    }
}
