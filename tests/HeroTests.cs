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

    // The skill bar list: enabled skills are usable, engaged and cooling skills are kept by id
    // (a duplicate id keeps the first entry), and a later list replaces the earlier one.
    [Fact]
    public void ActiveSkillListSortsUsableEngagedAndCooling()
    {
        var center = new LordTalentDataCenter();
        var resp = new EnableActiveSkillLstResp();
        resp.enabled_skill_lst.AddRange(new[] { 1, 2 });
        resp.engaged_skill_lst.Add(new ActiveSkillInfo { skill_id = 1, start_time = 100, total_time = 60 });
        resp.engaged_skill_lst.Add(new ActiveSkillInfo { skill_id = 1, start_time = 200, total_time = 90 });
        resp.cooling_skill_lst.Add(new ActiveSkillInfo { skill_id = 3, start_time = 50, total_time = 300 });
        center.UpdateActiveSkillData(resp);

        Assert.True(center.IsSkillActive(2));
        Assert.False(center.IsSkillActive(3));
        Assert.Equal(100, center.GetEngagedSkillData(1).start_time);
        Assert.Null(center.GetEngagedSkillData(3));
        Assert.Equal(300, center.GetCoolingSkillData(3).total_time);
        Assert.Null(center.GetCoolingSkillData(1));

        center.UpdateActiveSkillData(new EnableActiveSkillLstResp());
        Assert.False(center.IsSkillActive(1));
        Assert.Null(center.GetEngagedSkillData(1));
        Assert.Null(center.GetCoolingSkillData(3));
    }

    // The lion list job: LionProxy's list response, fed as NetMgr calls it, fills LionDataCenter
    // (lion, level, name, character, skills) and the lion becomes the current one.
    [Fact]
    public void LionListResponseFillsLionDataAndSelectsTheLion()
    {
        UnityEngine.EngineLoop.Reset();
        LionDataCenter center = Singleton<LionDataCenter>.Instance;
        center.Clear();
        int location = -1;
        center.OnLionLocationChange += where => location = where;
        var lion = new LionInfo { lion_id = 5, level = 12, exp = 300, name = "Rex", character_id = 2, where = 3 };
        lion.skill_list.Add(new LionSkillInfo { skill_id = 901, level = 4 });
        var resp = new LionListRsp();
        resp.lion_list.Add(lion);

        Play.Deliver(resp);

        LionData data = center.GetCurLion();
        Assert.Equal(5, center.CurLionId);
        Assert.Equal(12, data.level);
        Assert.Equal("Rex", data.name);
        Assert.Equal(2, data.roleCfgId);
        Assert.Equal(4, data.skillMap[901].CurLevel);
        Assert.Equal(3, location);
        center.Clear();
    }
}
