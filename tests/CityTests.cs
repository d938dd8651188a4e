using System.Collections.Generic;
using System.IO;
using System.Reflection;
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

    // Resource hot-fix: each listed file is fetched from the resource folder, kept on the device
    // when its MD5 matches the list, and reported as failed when it does not.
    [Fact]
    public void HotFixDownloadKeepsFilesWhoseMd5MatchesAndReportsTheOthers()
    {
        UnityEngine.EngineLoop.Reset();
        string root = Path.Combine(Path.GetTempPath(), "cityhotfix" + System.Guid.NewGuid().ToString("N"));
        string remote = Path.Combine(root, "remote"), device = Path.Combine(root, "device");
        Directory.CreateDirectory(remote);
        byte[] good = { 1, 2, 3 };
        File.WriteAllBytes(Path.Combine(remote, "good.bytes"), good);
        File.WriteAllBytes(Path.Combine(remote, "bad.bytes"), new byte[] { 9 });
        var goodInfo = new ABFileInfo { Name = "good.bytes", MD5 = "5289DF737DF57326FCDD22597AFB1FAC" };
        var badInfo = new ABFileInfo { Name = "bad.bytes", MD5 = "00000000000000000000000000000000" };
        List<ABFileInfo> failed = null;
        ResDownloadMgr mgr = SingletonMB<ResDownloadMgr>.Instance;
        mgr.Init(new List<ABFileInfo> { goodInfo, badInfo }, "file://" + remote, device, 1, 4, null, list => failed = list);
        mgr.StartAll();
        for (int i = 0; i < 60 && failed == null; i++) UnityEngine.EngineLoop.RunFrame();

        Assert.Equal(new[] { badInfo }, failed);
        Assert.Equal(good, File.ReadAllBytes(Path.Combine(device, "good.bytes")));
        Assert.False(File.Exists(Path.Combine(device, "bad.bytes")));
        Assert.False(mgr.IsAllSuccessful());
        Directory.Delete(root, true);
    }

    // Train / dismiss soldiers: the soldier push replaces the city's soldier list in ServerDataMgr
    // and sets the hospital flag in UserDataMgr; a push without a list changes neither.
    [Fact]
    public void SoldiersPushStoresTheCitySoldiersAndHospitalFlag()
    {
        var push = new SoldiersPush { has_hospital = true };
        push.city_soldiers.Add(new SoldierInfo { cfg_id = 101, num = 40, soldier_state = SoldierInfo.Soldier_State.FLAG });
        Play.Deliver(push);

        Assert.Same(push.city_soldiers, Singleton<ServerDataMgr>.Instance.GetSoldierInfoLst());
        Assert.True(Singleton<UserDataMgr>.Instance.IsOwnHurtSoldier);
    }

    // Construct: the build reply stores the new building by its position in ServerDataMgr
    // (outside the city scene no entity is touched); a reply without info stores nothing.
    [Fact]
    public void BuildHouseReplyStoresTheBuildingByPosition()
    {
        Singleton<SceneMgr>.Instance.CurrSceneType = SceneType.Login;
        Play.Deliver(new BuildHouseResp { info = new BuildInfo { build_position = 9301, config_id = 5, id = 77 } });
        Play.Deliver(new BuildHouseResp());

        Assert.Equal(77, Singleton<ServerDataMgr>.Instance.GetBuildInfoByPositionID(9301).id);
    }

    // Workers: the dispatch reply sets the resource field's worker count and next active time,
    // adding the field when it is new and updating it on a later reply.
    [Fact]
    public void DispatchWorkerReplySetsTheFieldPopulation()
    {
        var next = new Progress();
        Play.Deliver(new DispatchedPeopleResp { build_id = 9402, cur_people = 3, next_active_time = new Progress() });
        Play.Deliver(new DispatchedPeopleResp { build_id = 9402, cur_people = 8, next_active_time = next });

        Assert.Equal(8, Singleton<ServerDataMgr>.Instance.GetResFieldPopulationByID(9402));
        Assert.Same(next, Singleton<ServerDataMgr>.Instance.GetResFieldProgressByID(9402));
    }
}
