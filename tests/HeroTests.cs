using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using Xunit;

// The rules that the lord, lion, equipment and VIP jobs rest on, in their data managers.
public class HeroTests
{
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

    // The lion's data as its pushes keep it: the list is taken once a session, a skill push sets
    // a known skill's level (an unknown skill is not added), a reply for another lion changes nothing, the lion marches only from home
    // and an upgrade push prompts only above the known level.
    [Fact]
    public void LionPushesKeepTheLionsData()
    {
        LionDataCenter center = Singleton<LionDataCenter>.Instance;
        center.Clear();
        var heard = Play.Listen("OnLionLvUp");
        try
        {
            var lion = new LionInfo { lion_id = 5, level = 12, name = "Rex" };
            lion.skill_list.Add(new LionSkillInfo { skill_id = 901, level = 4 });
            var first = new LionListRsp();
            first.lion_list.Add(lion);
            Play.Deliver(first);
            var again = new LionListRsp();
            again.lion_list.Add(new LionInfo { lion_id = 5, level = 99, name = "Rex" });
            Play.Deliver(again);
            Assert.Equal(12, center.GetCurLion().level);
            Assert.True(center.CanLionMarch());

            Play.Deliver(new LionSkillInfoChangePush { lion_id = 5, skill_info = new LionSkillInfo { skill_id = 901, level = 6 } });
            Play.Deliver(new LionSkillInfoChangePush { lion_id = 5, skill_info = new LionSkillInfo { skill_id = 902, level = 1 } });
            Play.Deliver(new LionRenameRsp { lion_id = 9, name = "Other" });
            Play.Deliver(new LionInfoChangePush { lion_id = 5, level = 12, name = "Rex", where = 2 });
            Play.Deliver(new LionUpgradePush { level = 12 });
            Assert.Equal(6, center.GetCurLion().skillMap[901].CurLevel);
            Assert.False(center.GetCurLion().skillMap.ContainsKey(902));
            Assert.Equal("Rex", center.GetCurLion().name);
            Assert.False(center.CanLionMarch());
            Assert.Empty(heard.Got);
        }
        finally
        {
            Play.Forget(heard);
            center.Clear();
        }
    }

    // Replies that no window asked for: a talent list without an active group and a lord detail
    // reply while no open is pending open nothing; an attribute reply replaces the lord's attributes and is announced, an empty one is
    // dropped.
    [Fact]
    public void LordRepliesUpdateDataButOpenNothingUnasked()
    {
        UnityEngine.EngineLoop.Reset();
        UserDataMgr user = Singleton<UserDataMgr>.Instance;
        LordDataCenter lord = Singleton<LordDataCenter>.Instance;
        lord.isOpenLordDetailWindow = false;
        var heard = Play.Listen("query_hero_attr", "update_lord_talent_server_data");
        try
        {
            Play.Deliver(new TalentListResp { active_group_id = 0 });
            Play.Deliver(new HeroInfoResp { id = user.UserID, name = user.UserName, lv = user.Level, union_name = "", castle_lv = user.CastleLv });
            UnityEngine.EngineLoop.RunFrame();
            Assert.Null(Play.Window<LordDetailWindow>());

            var attrs = new AttributeResp();
            attrs.attrs.Add(new AttrKV { id = 11, value = 50 });
            Play.Deliver(attrs);
            Play.Deliver(new AttributeResp());
            int value;
            Assert.True(lord.GetHeroAttrByID(11, out value));
            Assert.Equal(50, value);
            Assert.Single(heard.Got);

            var other = new AttributeResp();
            other.attrs.Add(new AttrKV { id = 12, value = 7 });
            Play.Deliver(other);
            Assert.False(lord.GetHeroAttrByID(11, out value));
            Assert.Equal(0, value);
        }
        finally { Play.Forget(heard); }
    }

    // The talent tree kept per group: the learned levels add up per tree (talent id / 100), the
    // group shown falls back to the active one until the player picks one, and a later reply
    // replaces the learned talents.
    [Fact]
    public void TalentListSumsTreesAndKeepsThePickedGroup()
    {
        var center = new LordTalentDataCenter { activeGroupID = 2 };
        var first = new TalentGroupInfo { group_id = 1, is_open = true, remain_tech_point = 4 };
        first.active_tech_list.Add(new TalentTechInfo { tech_id = 101, level = 2 });
        first.active_tech_list.Add(new TalentTechInfo { tech_id = 105, level = 3 });
        first.active_tech_list.Add(new TalentTechInfo { tech_id = 301, level = 1 });
        center.UpdateTalentListData(new System.Collections.Generic.List<TalentGroupInfo> { first, new TalentGroupInfo { group_id = 3 } });

        Assert.Equal(2, center.curGroupID);
        Assert.Equal(new[] { 5, 0, 1 }, center.GetTalentTypeNumList(1));
        Assert.Equal(4, center.GetCurGroupTalentPoint(1));
        Assert.Equal(3, center.GetTalentDicDataByID(1, 105).level);
        Assert.Null(center.GetTalentDicDataByID(2, 105));
        Assert.False(center.isGroup3Open);

        center.activeGroupID = 3;
        center.UpdateTalentListData(new System.Collections.Generic.List<TalentGroupInfo> { new TalentGroupInfo { group_id = 1 } });
        Assert.Equal(2, center.curGroupID);
        Assert.Equal(new[] { 0, 0, 0 }, center.GetTalentTypeNumList(1));
        Assert.Null(center.GetTalentDicDataByID(1, 105));
    }

    // What the forge offers and allows: weapons up to the next multiple of five above the lord's
    // level, and a recipe only once the bag holds every piece it needs.
    [Fact]
    public void ForgeOffersByLevelAndNeedsEveryPiece()
    {
        var parts = new EquipPartData();
        for (int id = 1; id <= 6; id++)
            parts.equipPartPB.Add(new EquipPartPB { ID = id, Type = id });
        Play.UseTable<EquipPartTable>().LoadTable(parts);
        var levels = new EquipLvData();
        levels.equipLvPB.Add(new EquipLvPB { ID = 401, Lv = 1, PartType = 4 });
        levels.equipLvPB.Add(new EquipLvPB { ID = 405, Lv = 5, PartType = 4 });
        levels.equipLvPB.Add(new EquipLvPB { ID = 410, Lv = 10, PartType = 4 });
        levels.equipLvPB.Add(new EquipLvPB { ID = 101, Lv = 1, PartType = 1, NeedEquip = "401,2" });
        levels.equipLvPB.Add(new EquipLvPB { ID = 102, Lv = 1, PartType = 1 });
        Play.UseTable<EquipLvTable>().LoadTable(levels);
        try
        {
            var equips = new EquipDataMgr();
            Assert.Equal(new[] { 401, 405 }, equips.GetForgeItemsList(4, EquipPartID.WuQi).ConvertAll(e => e.cfg_id));
            Assert.Equal(3, equips.GetForgeItemsList(5, EquipPartID.WuQi).Count);
            Assert.Equal(EquipPartID.WuQi, equips.GetEquipPartIdByType(4));

            equips.AddToEquipBag(new EquipVO { ser_id = 1, cfg_id = 401, type = 4 });
            Assert.False(equips.CheckForgeDependency(101));
            equips.AddToEquipBag(new EquipVO { ser_id = 2, cfg_id = 401, type = 4 });
            Assert.True(equips.CheckForgeDependency(101));
            Assert.Single(equips.ForgeDependency[101]);
            Assert.False(equips.CheckForgeDependency(102));
        }
        finally
        {
            Play.DropTable<EquipPartTable>();
            Play.DropTable<EquipLvTable>();
        }
    }

    // What an item shows in the equipment lists: equipment takes its level and attributes from
    // EquipLvTable (percent attributes in ten-thousandths), a material only its item row.
    [Fact]
    public void EquipInfoReadsLevelsPercentsAndMaterials()
    {
        var items = new ItemData();
        items.itemPB.Add(new ItemPB { ID = 501, Name = "Ring", Icon = "ring", Txt = "t", Quality = 4, PosType = 2 });
        items.itemPB.Add(new ItemPB { ID = 601, Name = "Iron", Icon = "iron", Txt = "Ore", Quality = 1, PosType = 3 });
        Play.UseTable<ItemTable>().LoadTable(items);
        var levels = new EquipLvData();
        levels.equipLvPB.Add(new EquipLvPB { ID = 501, Lv = 10, PartType = 6, Attrs = "Crit,2500|Atk,40", NeedTime = 90 });
        Play.UseTable<EquipLvTable>().LoadTable(levels);
        var attrs = new AttributeData();
        attrs.attributePB.Add(new AttributePB { ID = 31, Index = "Crit", IsPercent = 1 });
        attrs.attributePB.Add(new AttributePB { ID = 32, Index = "Atk" });
        Play.UseTable<AttributeTable>().LoadTable(attrs);
        try
        {
            var equips = new EquipDataMgr();
            equips.AddToEquipBag(new EquipVO { ser_id = 9, cfg_id = 501, type = 6 });
            EquipDataMgr.UpperInfo ring = equips.GetUpperInfoBySvrId(9);
            Assert.Equal(10, ring.equipLvl);
            Assert.Equal(90, ring.needTime);
            Assert.Equal("25.00%\n40\n", equips.GetLowerInfoBySvrId(9).attributeNumbers.Replace(System.Environment.NewLine, "\n"));

            Assert.Equal(-1, equips.GetUpperInfoBySvrId(601).equipLvl);
            Assert.Equal("iron", equips.GetUpperInfoBySvrId(601).equipIcon);
            Assert.Equal(string.Empty, equips.GetLowerInfoBySvrId(601).attributeNumbers);
        }
        finally
        {
            Play.DropTable<ItemTable>();
            Play.DropTable<EquipLvTable>();
            Play.DropTable<AttributeTable>();
        }
    }
}

// Each job as the program joins it: the mediator's notification opens the window from its view
// file, the proxies' handlers take the server's messages, and the window shows them.
public class HeroJobTests
{
    static T Shown<T>() where T : UIBase
    {
        UnityEngine.EngineLoop.RunFrame();
        T window = Play.Window<T>();
        Assert.NotNull(window);
        return window;
    }

    // The six equipment parts as EquipPartTable holds them, read by EquipDataMgr.
    static void UseEquipParts()
    {
        var parts = new EquipPartData();
        for (int id = 1; id <= 6; id++)
            parts.equipPartPB.Add(new EquipPartPB { ID = id, Type = id });
        Play.UseTable<EquipPartTable>().LoadTable(parts);
        Singleton<EquipDataMgr>.Instance.ReadEquipIdType();
    }

    static LordDetailWindow OpenLordDetail()
    {
        UseEquipParts();
        int self = Singleton<UserDataMgr>.Instance.UserID;
        AppFacade.Instance.SendNotification(LordDetailProxy.MSG_SHOW_LORD_DETAIL_WIN, self);
        Play.Deliver(new HeroInfoResp { id = self, name = "Bob", union_name = "", exp = 30, max_exp = 100, lv = 4 });
        return Shown<LordDetailWindow>();
    }

    // The lord detail job: the show notification asks for the lord and the worn equipment; the
    // lord reply opens the window with the name and experience, the equipment reply fills the slots.
    [Fact]
    public void LordDetailOpensOnTheDetailReply()
    {
        UnityEngine.EngineLoop.Reset();
        try
        {
            LordDetailWindow window = OpenLordDetail();
            Assert.Contains("Bob", Play.Text(window, "Top/NameSpr/LabelName"));
            Assert.Contains("30/100", Play.Text(window, "ContainerBottom/ContainerInfo/ContainerExp/LabelExp"));
            Assert.Equal("Bob", Singleton<UserDataMgr>.Instance.UserName);

            Play.Deliver(new ActiveEquipsResp());
            Assert.Equal("ZB_WQ0", window.transform.Find("ContainerMiddle/WuQi/icon").GetComponent<UISprite>().spriteName);
            Assert.True(window.transform.Find("ContainerMiddle/WuQi/add").gameObject.activeSelf);
        }
        finally { Play.DropTable<EquipPartTable>(); }
    }

    // The lord profile job: the show notification asks for the attributes, the record and the
    // detail; the record reply opens the window with the name, level, icon, the record block (the
    // defense wins under their own label) and one block of attributes per view type, and the
    // kingdom of the server entered.
    [Fact]
    public void LordProfileShowsRecordDetailAndAttributes()
    {
        UnityEngine.EngineLoop.Reset();
        var attrs = new AttributeData();
        attrs.attributePB.Add(new AttributePB { ID = 11, Index = "Food", ViewType = 1, Type = 1 });
        Play.UseTable<AttributeTable>().LoadTable(attrs);
        var images = new PlayerImageData();
        images.playerImagePB.Add(new PlayerImagePB { ID = 3, Icon = "head3" });
        Play.UseTable<PlayerImageTable>().LoadTable(images);
        // The kingdom, as login keeps the server list and entering the game picks server 1.
        UserDataMgr user = Singleton<UserDataMgr>.Instance;
        var login = new LoginResp { userid = user.UserID, session = user.SessionID, is_first = user.IsFirst, last_server = user.LastServer };
        login.servers.Add(new GameServer { id = 1, name = "K1" });
        user.UpdateLoginInfo(login);
        GameServer kingdom = Singleton<SetDataMgr>.Instance.Servers;
        Singleton<SetDataMgr>.Instance.SetServers(1);
        try
        {
            int self = user.UserID;
            AppFacade.Instance.SendNotification("show_lord_profile_win", self);
            var reply = new AttributeResp();
            reply.attrs.Add(new AttrKV { id = 11, value = 50 });
            Play.Deliver(reply);
            Play.Deliver(new HeroInfoResp { id = self, name = "Ann", union_name = "", lv = 7, icon_id = 3, power = 900 });
            Play.Deliver(new HeroRecordResp { id = self, win_times = 2, def_win_times = 4 });

            LordProfileWindow window = Shown<LordProfileWindow>();
            Assert.Equal("Ann", Play.Text(window, "basicInfoSpr/nameBgSpr/Label"));
            Assert.EndsWith(":7", Play.Text(window, "basicInfoSpr/lordLvLbl"));
            Assert.Equal("head3", window.transform.Find("basicInfoSpr/picFrameSpr/picSpr").GetComponent<UISprite>().spriteName);
            Assert.Equal(5, window.transform.Find("scrollview/uitable").childCount);
            LordAttrItem defenseWins = System.Array.Find(window.GetComponentsInChildren<LordAttrItem>(true),
                row => Play.Text(row, "nameLbl") == "DefenseNumberOfVictories");
            Assert.Equal("4", Play.Text(defenseWins, "value_2_Lbl"));
            Assert.Equal("KingDom:K1", Play.Text(window, "basicInfoSpr/kingdomSpr/kingdomLbl"));
        }
        finally
        {
            Singleton<SetDataMgr>.Instance.Servers = kingdom;
            Play.DropTable<AttributeTable>();
            Play.DropTable<PlayerImageTable>();
        }
    }

    // The change name job: the window opens with its texts, and the server's reply renames the
    // user and reaches the lord screens.
    [Fact]
    public void ChangeNameWindowOpensAndTheReplyRenamesTheLord()
    {
        UnityEngine.EngineLoop.Reset();
        AppFacade.Instance.SendNotification(NotifyConst.show_change_name_win);
        LordChangeNameWindow window = Shown<LordChangeNameWindow>();
        Assert.Equal(UIUtil.XLAT("LordRenamed"), Play.Text(window, "LabelTitle"));
        Assert.True(Singleton<LordDataCenter>.Instance.isLordChangeName);

        var heard = Play.Listen(LordDetailProxy.MSG_CHANGE_NAME_RESP);
        try
        {
            Play.Deliver(new ChangeNameResp { new_name = "Carl" });
            Assert.Equal("Carl", heard.Body);
            Assert.Equal("Carl", Singleton<UserDataMgr>.Instance.UserName);
        }
        finally { Play.Forget(heard); }
    }

    // A card of the given item type and subtype, none of it held, whose shop row costs 100 silver;
    // 300 silver and no gold are held.
    static void UseCardPricedInSilver(int id, int type, int subtype)
    {
        var items = new ItemData();
        items.itemPB.Add(new ItemPB { ID = id, Name = "Card", Type = type, Subtypes = subtype, ShopID = 46 });
        Play.UseTable<ItemTable>().LoadTable(items);
        var goods = new ShopData();
        goods.shopPB.Add(new ShopPB { ID = 46, PropID = new ItemField { ItemID = id, Count = 1 }, NeedItem = new ItemField { ItemID = (int)ItemBaseType.Silver, Count = 100 } });
        Play.UseTable<ShopTable>().LoadTable(goods);
        Singleton<ServerDataMgr>.Instance.UpdateItemInfoDic(new System.Collections.Generic.List<ItemsField> {
            new ItemsField { item_id = (int)ItemBaseType.Silver, count = 300 }, new ItemsField { item_id = (int)ItemBaseType.Gold, count = 0 }, new ItemsField { item_id = id, count = 0 } });
    }

    // The price label reads 100, and confirming with the card not held, then confirming the
    // payment, sends the request.
    static void PaysOneHundred(UnityEngine.Component window, string priceLabel, string confirmButton, Play.Heard heard)
    {
        Assert.Equal("100", Play.Text(window, priceLabel));
        Play.Click(window, confirmButton);
        Play.Click(Play.Window<MsgBoxBase>(), "BtnConfirm");
        Assert.Equal(new[] { "SHOW_WAITING" }, heard.Got);
    }

    // With no rename card, a lord rename priced in silver is paid with the silver held (and no gold).
    [Fact]
    public void ChangeNameWithoutACardPaysInTheShopsCurrency()
    {
        UnityEngine.EngineLoop.Reset();
        UseCardPricedInSilver(1104002, 4, 4002);
        var heard = Play.Listen("SHOW_WAITING");
        try
        {
            AppFacade.Instance.SendNotification(NotifyConst.show_change_name_win);
            LordChangeNameWindow window = Shown<LordChangeNameWindow>();
            window.transform.Find("ChangeNameInput").GetComponent<UIInput>().value = "Carl";
            PaysOneHundred(window, "ConfirmBtn/GoldSpr/GoldNumLbl", "ConfirmBtn", heard);
        }
        finally
        {
            Play.Forget(heard);
            Play.DropTable<ShopTable>();
            Play.DropTable<ItemTable>();
        }
    }

    // The change icon job: the window lists one head per image row, the arrows move the choice
    // along them, and the server's reply sets the lord's icon.
    [Fact]
    public void ChangeIconWindowListsHeadsAndTheReplySetsTheIcon()
    {
        UnityEngine.EngineLoop.Reset();
        var images = new PlayerImageData();
        images.playerImagePB.Add(new PlayerImagePB { ID = 1, Icon = "head1", Resouce = "h1" });
        images.playerImagePB.Add(new PlayerImagePB { ID = 2, Icon = "head2", Resouce = "h2" });
        Play.UseTable<PlayerImageTable>().LoadTable(images);
        try
        {
            AppFacade.Instance.SendNotification(NotifyConst.show_change_icon_win);
            LordChangeIconWindow window = Shown<LordChangeIconWindow>();
            UnityEngine.Transform grid = window.transform.Find("ScrollBG/ScrollView/Grid");
            Assert.Equal(2, grid.childCount);
            Assert.Equal("lingzhu02", grid.GetChild(1).GetComponent<UISprite>().spriteName);
            Play.Click(window, "RightButton");
            Assert.False(grid.GetChild(0).Find("HightLight").gameObject.activeSelf);
            Assert.True(grid.GetChild(1).Find("HightLight").gameObject.activeSelf);

            Play.Deliver(new ChangeIconResp { new_icon_id = 2 });
            Assert.Equal(2, Singleton<UserDataMgr>.Instance.IconID);
            Assert.Equal(2, Singleton<LordDataCenter>.Instance.GetLordIconID());
        }
        finally { Play.DropTable<PlayerImageTable>(); }
    }

    // With no icon card, an icon change priced in silver is paid with the silver held (and no gold).
    [Fact]
    public void ChangeIconWithoutACardPaysInTheShopsCurrency()
    {
        UnityEngine.EngineLoop.Reset();
        var images = new PlayerImageData();
        images.playerImagePB.Add(new PlayerImagePB { ID = 1, Icon = "head1", Resouce = "h1" });
        Play.UseTable<PlayerImageTable>().LoadTable(images);
        UseCardPricedInSilver(1103001, 3, 4001);
        var heard = Play.Listen("SHOW_WAITING");
        try
        {
            AppFacade.Instance.SendNotification(NotifyConst.show_change_icon_win);
            LordChangeIconWindow window = Shown<LordChangeIconWindow>();
            PaysOneHundred(window, "ConfirmButton/GoldSpr/GoldLbl", "ConfirmButton", heard);
        }
        finally
        {
            Play.Forget(heard);
            Play.DropTable<ShopTable>();
            Play.DropTable<ItemTable>();
            Play.DropTable<PlayerImageTable>();
        }
    }

    // The other lord job: the show notification opens the window and asks for the lord, whose
    // reply fills the name and power and, when the lord shows them, the worn equipment.
    [Fact]
    public void OtherLordDetailShowsTheReply()
    {
        UnityEngine.EngineLoop.Reset();
        UseSwordRows();
        try
        {
            AppFacade.Instance.SendNotification("show_other_lord_detail_win", 77);
            OtherLordDetailWindow window = Shown<OtherLordDetailWindow>();

            var resp = new OtherHeroInfoResp { id = 77, name = "Zed", union_name = "Wolves", power = 1234, show_equips = true };
            resp.equips.Add(new EquipInfo { ser_id = 81, cfg_id = 3000401, type = 4, num = 1 });
            Play.Deliver(resp);
            Assert.Equal("1234", Play.Text(window, "ContainerBottom/OtherPlayerInfo/ZhanLi/Label"));
            Assert.Contains("(Wolves)Zed", Play.Text(window, "Top/NameSpr/LabelName"));
            Assert.Equal("sword", window.transform.Find("ContainerMiddle/WuQi/icon").GetComponent<UISprite>().spriteName);
            Assert.Equal("ZB_TK0", window.transform.Find("ContainerMiddle/TouKui/icon").GetComponent<UISprite>().spriteName);
        }
        finally { DropSwordRows(); }
    }

    // Talent rows as TalentTechTypeTable holds them: one fight talent with its place in the tree.
    static void UseTalentRows()
    {
        var rows = new TalentTechTypeData();
        rows.talentTechTypePB.Add(new TalentTechTypePB { ID = 101, Tree = 1, NameKey = "T101", DescKey = "D101", Icon = "t101", MaxLv = 5, Pos = "10,20", ChildNode = "", FatherNode = "" });
        rows.talentTechTypePB.Add(new TalentTechTypePB { ID = 102, Tree = 1, NameKey = "T102", DescKey = "D102", Icon = "t102", MaxLv = 5, Pos = "10,90", ChildNode = "", FatherNode = "101" });
        Play.UseTable<TalentTechTypeTable>().LoadTable(rows);
    }

    static LordTalentWindow OpenTalents()
    {
        AppFacade.Instance.SendNotification("show_lord_talent_window");
        var resp = new TalentListResp { active_group_id = 1 };
        var group = new TalentGroupInfo { group_id = 1, is_open = true, remain_tech_point = 3 };
        group.active_tech_list.Add(new TalentTechInfo { tech_id = 101, level = 2 });
        resp.tree_list.Add(group);
        Play.Deliver(resp);
        return Shown<LordTalentWindow>();
    }

    // The talents job: the talent list reply opens the window with one item per talent of the
    // tree, showing the learned level, and the tree's total.
    [Fact]
    public void TalentListReplyOpensTheTalentTree()
    {
        UnityEngine.EngineLoop.Reset();
        UseTalentRows();
        try
        {
            LordTalentWindow window = OpenTalents();
            UnityEngine.Transform fight = window.transform.Find("Bottom/Fight/ScrollviewBG/ScrollView/ItemContainer");
            Assert.Equal(2, fight.childCount);
            Assert.Equal("2/5", Play.Text(fight.GetChild(0), "LevelLabel"));
            Assert.Equal("0/5", Play.Text(fight.GetChild(1), "LevelLabel"));
            Assert.EndsWith(" X2", Play.Text(window, "Bottom/Fight/NameLabel"));
            Assert.False(window.transform.Find("Middle/TalentGroup1/LockSpr").gameObject.activeSelf);
        }
        finally { Play.DropTable<TalentTechTypeTable>(); }
    }

    // With no reset item, a talent reset priced in silver is paid with the silver held (and no gold).
    [Fact]
    public void TalentResetWithoutAnItemPaysInTheShopsCurrency()
    {
        UnityEngine.EngineLoop.Reset();
        UseTalentRows();
        var args = new ArgsData();
        args.argsPB.Add(new ArgsPB { ID = 1, Name = "activation_price", Value = "1100005,500" });
        args.argsPB.Add(new ArgsPB { ID = 2, Name = "talent_reset", Value = "1107001,1" });
        Play.UseTable<ArgsTable>().LoadTable(args);
        UseCardPricedInSilver(1107001, 4, 4005);
        LordTalentWindow window = OpenTalents();
        var heard = Play.Listen("SHOW_WAITING");
        try
        {
            PaysOneHundred(window, "Middle/Container/ResetButton/GoldSpr/GoldNum", "Middle/Container/ResetButton", heard);
        }
        finally
        {
            Play.Forget(heard);
            Play.DropTable<ShopTable>();
            Play.DropTable<ItemTable>();
            Play.DropTable<ArgsTable>();
            Play.DropTable<TalentTechTypeTable>();
        }
    }

    // The talent detail job: a click on a talent of the tree opens its detail at its level, and the
    // study reply raises the level shown.
    [Fact]
    public void TalentClickOpensItsDetail()
    {
        UnityEngine.EngineLoop.Reset();
        UseTalentRows();
        try
        {
            LordTalentWindow tree = OpenTalents();
            Play.Click(tree.transform.Find("Bottom/Fight/ScrollviewBG/ScrollView/ItemContainer").GetChild(0), "");
            LordTalentDetailWindow window = Shown<LordTalentDetailWindow>();
            Assert.Equal("Lv:2", Play.Text(window, "Middle/TalentStudyContainer/CurLevelLabel"));
            Assert.Equal("Lv:3", Play.Text(window, "Middle/TalentStudyContainer/NextLevelLabel"));
            Assert.Equal("(2/5)", Play.Text(window, "LordTalentItem/NumLabel"));

            Play.Click(window, "Middle/TalentStudyContainer/StudyButton");
            Play.Deliver(new TalentStudyResp { group_id = 1, tech_id = 101, level = 3 });
            Assert.Equal("Lv:3", Play.Text(window, "Middle/TalentStudyContainer/CurLevelLabel"));
            Assert.Equal("(3/5)", Play.Text(window, "LordTalentItem/NumLabel"));
        }
        finally { Play.DropTable<TalentTechTypeTable>(); }
    }

    // The talent detail shown again in the same window: a locked talent lists each prerequisite
    // once, and a learnable talent shown after one at its top level offers the study buttons again.
    [Fact]
    public void TalentDetailShownAgainListsPrerequisitesOnceAndOffersStudyAgain()
    {
        UnityEngine.EngineLoop.Reset();
        // The object pools live for the whole run (DontDestroyOnLoad); Reset has destroyed them.
        Singleton<ResourceMgr>.Instance.Init();
        UseTalentRows();
        try
        {
            OpenTalents();
            AppFacade.Instance.SendNotification("show_lord_talent_detail_window", 102);
            AppFacade.Instance.SendNotification("show_lord_talent_detail_window", 102);
            LordTalentDetailWindow window = Shown<LordTalentDetailWindow>();
            Assert.Equal(1, window.transform.Find("Middle/UnlockConditionContainer/Grid").childCount);

            var resp = new TalentListResp { active_group_id = 1 };
            var group = new TalentGroupInfo { group_id = 1, is_open = true, remain_tech_point = 3 };
            group.active_tech_list.Add(new TalentTechInfo { tech_id = 101, level = 5 });
            group.active_tech_list.Add(new TalentTechInfo { tech_id = 102, level = 1 });
            resp.tree_list.Add(group);
            Play.Deliver(resp);
            AppFacade.Instance.SendNotification("show_lord_talent_detail_window", 101);
            UnityEngine.GameObject study = window.transform.Find("Middle/TalentStudyContainer/StudyButton").gameObject;
            Assert.False(study.activeSelf);

            AppFacade.Instance.SendNotification("show_lord_talent_detail_window", 102);
            Assert.True(study.activeSelf);
            Assert.Equal("Lv:2", Play.Text(window, "Middle/TalentStudyContainer/NextLevelLabel"));
        }
        finally { Play.DropTable<TalentTechTypeTable>(); }
    }

    // The initiative skills job: the show notification asks for the skill bar, whose reply opens
    // the window with one tile per clickable skill, the first one described; its use button asks
    // to use it and the reply shuts the button while the skill runs; a click on another tile
    // describes that one.
    [Fact]
    public void InitiativeSkillListOpensAndATileClickDescribesIt()
    {
        UnityEngine.EngineLoop.Reset();
        UseTalentRows();
        var skills = new ClickableSkillData();
        skills.clickableSkillPB.Add(new ClickableSkillPB { ID = 1, TalentTechID = 101, Name = "Harvest", SkillDesc = "More food" });
        skills.clickableSkillPB.Add(new ClickableSkillPB { ID = 2, TalentTechID = 102, Name = "Rally", SkillDesc = "More troops" });
        Play.UseTable<ClickableSkillTable>().LoadTable(skills);
        try
        {
            AppFacade.Instance.SendNotification("show_initiative_skill_window");
            var resp = new EnableActiveSkillLstResp();
            resp.enabled_skill_lst.Add(101);
            Play.Deliver(resp);
            InitiativeSkillWindow window = Shown<InitiativeSkillWindow>();
            UnityEngine.Transform grid = window.transform.Find("BgTex/ScrollView/Grid");
            Assert.Equal(2, grid.childCount);
            Assert.Equal("Harvest", Play.Text(window, "BgTex/SkillDescContainer/NameLabel"));

            Play.Click(window, "BgTex/SkillDescContainer/UseButton");
            Play.Deliver(new UserActiveSkillResp { skill_state = 1, total_time = 600 });
            Assert.False(window.transform.Find("BgTex/SkillDescContainer/UseButton").GetComponent<UnityEngine.BoxCollider>().enabled);

            Play.Click(grid.GetChild(1), "");
            Assert.Equal("Rally", Play.Text(window, "BgTex/SkillDescContainer/NameLabel"));
            Assert.Equal("More troops", Play.Text(window, "BgTex/SkillDescContainer/DescLabel"));
        }
        finally
        {
            Play.DropTable<TalentTechTypeTable>();
            Play.DropTable<ClickableSkillTable>();
        }
    }

    // The lion as LionProxy's list reply brings it: it becomes the current lion.
    static LionDataCenter GiveLion()
    {
        LionDataCenter center = Singleton<LionDataCenter>.Instance;
        center.Clear();
        var lion = new LionInfo { lion_id = 5, level = 12, exp = 300, name = "Rex", character_id = 202, free_times = 4 };
        lion.skill_list.Add(new LionSkillInfo { skill_id = 901, level = 4 });
        var resp = new LionListRsp();
        resp.lion_list.Add(lion);
        Play.Deliver(resp);
        return center;
    }

    static LionMainWnd OpenLionMain()
    {
        var forms = new LionCharacterData();
        forms.pbs.Add(new LionCharacterPB { ID = 202, Name = "Guardian", Attribute = new AddAttributeList() });
        Play.UseTable<LionCharacterTable>().LoadTable(forms);
        AppFacade.Instance.SendNotification("shizi");
        return Shown<LionMainWnd>();
    }

    // The lion main and character jobs: the lion notification opens the window with the current
    // lion's name, level, experience, free experience uses and its form, whose switch is shut.
    [Fact]
    public void LionMainShowsTheCurrentLion()
    {
        UnityEngine.EngineLoop.Reset();
        LionDataCenter center = GiveLion();
        try
        {
            LionMainWnd window = OpenLionMain();
            Assert.Contains("Rex", Play.Text(window, "nameNode/nameLabel"));
            Assert.Equal("12", Play.Text(window, "expProgress/level/LvArt"));
            Assert.StartsWith("300/", Play.Text(window, "expProgress"));
            Assert.Contains(" 4/10", Play.Text(window, "freeDevBtn/Label"));
            Assert.Contains("Guardian", Play.Text(window, "selectedDesc/typeStateLabel"));
            Assert.False(window.transform.Find("switches/2").GetComponent<UnityEngine.BoxCollider>().enabled);
        }
        finally
        {
            center.Clear();
            Play.DropTable<LionCharacterTable>();
        }
    }

    // The lion's skill 901 as LionSkillTypeTable and LionSkillLvTable hold it, levels 4 and 5.
    static void UseLionSkillRows()
    {
        var types = new LionSkillTypeData();
        types.pbs.Add(new LionSkillTypePB { ID = 901, Name = "Bite", Icon = "bite", MaxLv = 10, UnlockNeedLv = 1 });
        Play.UseTable<LionSkillTypeTable>().LoadTable(types);
        var levels = new LionSkillLvData();
        for (int lv = 4; lv <= 5; lv++)
        {
            var attr = new AddAttributeList();
            attr.Attributes.Add(new AddAttributeField { Name = "Atk", Value = lv * 10 });
            levels.pbs.Add(new LionSkillLvPB { ID = 90100 + lv, Type = 901, Lv = lv, AddAttribute = attr, LvUpNeed = new ItemList() });
        }
        Play.UseTable<LionSkillLvTable>().LoadTable(levels);
        var attrs = new AttributeData();
        attrs.attributePB.Add(new AttributePB { ID = 21, Index = "Atk" });
        Play.UseTable<AttributeTable>().LoadTable(attrs);
    }

    static void DropLionSkillRows()
    {
        Singleton<LionDataCenter>.Instance.Clear();
        Play.DropTable<LionSkillTypeTable>();
        Play.DropTable<LionSkillLvTable>();
        Play.DropTable<AttributeTable>();
    }

    // The lion skills job: the skill notification opens the window with one cell per skill of the
    // current lion, at its level.
    [Fact]
    public void LionSkillWindowListsTheLionsSkills()
    {
        UnityEngine.EngineLoop.Reset();
        GiveLion();
        UseLionSkillRows();
        try
        {
            AppFacade.Instance.SendNotification("ShowLionSkill");
            LionSkillWnd window = Shown<LionSkillWnd>();
            UnityEngine.Transform grid = window.transform.Find("scrollViewBg/scrollView/grid");
            Assert.Equal(1, grid.childCount);
            Assert.Equal("Bite", Play.Text(grid.GetChild(0), "skillName"));
            Assert.StartsWith("Lv:4", Play.Text(grid.GetChild(0), "lvLab"));
        }
        finally { DropLionSkillRows(); }
    }

    // The lion's attributes: a form and a skill granting the same attribute give one summed entry,
    // the same on each call, and the table rows keep their values.
    [Fact]
    public void LionAttributesSumFormAndSkillByName()
    {
        UnityEngine.EngineLoop.Reset();
        GiveLion();
        UseLionSkillRows();
        var formAttr = new AddAttributeField { Name = "Atk", Value = 7 };
        var forms = new LionCharacterData();
        forms.pbs.Add(new LionCharacterPB { ID = 202, Name = "Guardian", Attribute = new AddAttributeList() });
        forms.pbs[0].Attribute.Attributes.Add(formAttr);
        Play.UseTable<LionCharacterTable>().LoadTable(forms);
        try
        {
            LionData lion = Singleton<LionDataCenter>.Instance.GetCurLion();
            Assert.Equal(47, Assert.Single(lion.GetAttr()).Value);
            Assert.Equal(47, Assert.Single(lion.GetAttr()).Value);
            Assert.Equal(7, formAttr.Value);
        }
        finally
        {
            DropLionSkillRows();
            Play.DropTable<LionCharacterTable>();
        }
    }

    // The skill upgrade job: the lion window's skill button opens the skills over it, a click on a
    // learned skill opens its upgrade popup with this level's and the next level's gain, and the
    // server's upgrade reply raises the level that the popup and the skill list show.
    [Fact]
    public void LionSkillUpgradeShowsGainsAndTakesTheReply()
    {
        UnityEngine.EngineLoop.Reset();
        GiveLion();
        UseLionSkillRows();
        try
        {
            Play.Click(OpenLionMain(), "skillBtn");
            LionSkillWnd skills = Shown<LionSkillWnd>();
            UnityEngine.Transform grid = skills.transform.Find("scrollViewBg/scrollView/grid");
            Play.Click(grid.GetChild(0), "");
            LionSkillUpgradePopup window = Shown<LionSkillUpgradePopup>();
            Assert.EndsWith(":40", Play.Text(window, "popBg/curAttr"));
            Assert.EndsWith(":50", Play.Text(window, "popBg/nextAttr"));

            Play.Deliver(new LionUpgradeSkillRsp { lion_id = 5, skill_id = 901, level = 5 });
            Assert.StartsWith("Lv:5", Play.Text(window, "popBg/level"));
            Assert.EndsWith(":50", Play.Text(window, "popBg/curAttr"));
            Assert.StartsWith("Lv:5", Play.Text(grid.GetChild(grid.childCount - 1), "lvLab"));

            // The lion's new power pushed while the skills cover its window shows once they close.
            Play.Deliver(new LionInfoChangePush { lion_id = 5, level = 12, name = "Rex", character_id = 202, power = 777 });
            Play.Click(window, "UIMask(Clone)");
            Play.Click(skills, "Top/BackButton");
            Assert.Equal("777", Play.Text(Play.Window<LionMainWnd>(), "power/powerLab"));
        }
        finally
        {
            DropLionSkillRows();
            Play.DropTable<LionCharacterTable>();
        }
    }

    // The lion rename job: the name button of the lion window opens the rename popup with the
    // lion's name; the server's reply renames the lion, closes the popup and the window shows it.
    [Fact]
    public void LionRenameReplyRenamesTheLionAndClosesThePopup()
    {
        UnityEngine.EngineLoop.Reset();
        LionDataCenter center = GiveLion();
        try
        {
            LionMainWnd main = OpenLionMain();
            Play.Click(main, "nameNode/setNameBtn");
            LionRenamePopup popup = Shown<LionRenamePopup>();
            Assert.Equal("Rex", Play.Text(popup, "ChangeNameInput/ChangeNameLabel"));

            Play.Deliver(new LionRenameRsp { lion_id = 5, name = "Leo" });
            UnityEngine.EngineLoop.RunFrame();
            Assert.Equal("Leo", center.GetCurLion().name);
            Assert.Contains("Leo", Play.Text(main, "nameNode/nameLabel"));
            Assert.Null(Play.Window<LionRenamePopup>());
        }
        finally
        {
            center.Clear();
            Play.DropTable<LionCharacterTable>();
        }
    }

    // With no rename card, a rename priced in silver is paid with the silver held (and no gold).
    [Fact]
    public void LionRenameWithoutACardPaysInTheShopsCurrency()
    {
        UnityEngine.EngineLoop.Reset();
        LionDataCenter center = GiveLion();
        UseCardPricedInSilver(1103045, 0, 0);
        var heard = Play.Listen("SHOW_WAITING");
        try
        {
            Play.Click(OpenLionMain(), "nameNode/setNameBtn");
            LionRenamePopup popup = Shown<LionRenamePopup>();
            popup.transform.Find("ChangeNameInput").GetComponent<UIInput>().value = "Leo";
            PaysOneHundred(popup, "ConfirmBtn/GoldSpr/GoldNumLbl", "ConfirmBtn", heard);
        }
        finally
        {
            Play.Forget(heard);
            center.Clear();
            Play.DropTable<ShopTable>();
            Play.DropTable<ItemTable>();
            Play.DropTable<LionCharacterTable>();
        }
    }

    // The lion upgrade prompt job: an upgrade push above the lion's level opens the prompt at the
    // first new level.
    [Fact]
    public void LionUpgradePushOpensThePromptAtTheNextLevel()
    {
        UnityEngine.EngineLoop.Reset();
        LionDataCenter center = GiveLion();
        try
        {
            Play.Deliver(new LionUpgradePush { level = 14 });
            LionUpgradePromptPopup popup = Shown<LionUpgradePromptPopup>();
            Assert.Equal("13", Play.Text(popup, "bgTexture/container/dkSpr/magLbl"));
        }
        finally { center.Clear(); }
    }

    // The lion attributes job: the notification asks for a lion's attributes; a reply without a
    // form opens nothing, one with a form opens the window with it, its form's attributes and one
    // row per battle attribute of the asked type, each with its value.
    [Fact]
    public void LionAttributesReplyOpensTheWindow()
    {
        UnityEngine.EngineLoop.Reset();
        var forms = new LionCharacterData();
        forms.pbs.Add(new LionCharacterPB { ID = 202, Name = "Guardian", Attribute = new AddAttributeList() });
        Play.UseTable<LionCharacterTable>().LoadTable(forms);
        var attrs = new AttributeData();
        attrs.attributePB.Add(new AttributePB { ID = 11, Index = "Food", Name = "FoodName", Type = 1 });
        attrs.attributePB.Add(new AttributePB { ID = 12, Index = "Atk", Name = "AtkName", Type = 0 });
        attrs.attributePB.Add(new AttributePB { ID = 13, Index = "Load", Name = "LoadName", Type = 1 });
        Play.UseTable<AttributeTable>().LoadTable(attrs);
        try
        {
            AppFacade.Instance.SendNotification(NotiConst.SHOW_LION_ATTR_WND, 9, LionAttrType.Battle);
            Play.Deliver(new LionAttrResp());
            UnityEngine.EngineLoop.RunFrame();
            Assert.Null(Play.Window<LionAttrWindow>());

            var resp = new LionAttrResp { character_id = 202 };
            resp.common_attrs.Add(new AttrKV { id = 11, value = 5 });
            resp.battle_attrs.Add(new AttrKV { id = 12, value = 7 });
            resp.battle_attrs.Add(new AttrKV { id = 13, value = 8 });
            Play.Deliver(resp);
            LionAttrWindow window = Shown<LionAttrWindow>();
            Assert.EndsWith("Guardian", Play.Text(window, "bgSpr/characterLab"));
            Assert.Contains("FoodName +[30d78b]5", Play.Text(window, "bgSpr/characterDi/charcterAttrLab"));
            UnityEngine.Transform grid = window.transform.Find("bgSpr/scrollViewBg/scrollView/grid");
            Assert.Equal(1, grid.childCount);
            Assert.Equal("AtkName [30d78b]7[-]", grid.GetChild(0).GetComponent<UILabel>().text);
        }
        finally
        {
            Play.DropTable<LionCharacterTable>();
            Play.DropTable<AttributeTable>();
        }
    }

    // VIP levels 1 and 2 as VipTable holds them, each adding food; the attribute as AttributeTable
    // names it.
    static void UseVipRows()
    {
        var levels = new VipData();
        for (int lv = 1; lv <= 2; lv++)
        {
            var attr = new AddAttributeList();
            attr.Attributes.Add(new AddAttributeField { Name = "Food", Value = lv * 5 });
            levels.vipPB.Add(new VipPB { ID = lv, Level = lv, UpgradeExp = lv * 150, DayExp = lv * 10, IncreaseAttributes = attr });
        }
        Play.UseTable<VipTable>().LoadTable(levels);
        var attrs = new AttributeData();
        attrs.attributePB.Add(new AttributePB { ID = 11, Index = "Food", Name = "FoodName" });
        Play.UseTable<AttributeTable>().LoadTable(attrs);
        var icons = new VipResData();
        icons.vipResPB.Add(new VipResPB { ID = 1, Attri = "FoodName", Icon = "vip_food" });
        Play.UseTable<VipResTable>().LoadTable(icons);
    }

    static void DropVipRows()
    {
        Play.DropTable<VipTable>();
        Play.DropTable<AttributeTable>();
        Play.DropTable<VipResTable>();
    }

    static VipWindow OpenVip()
    {
        UseVipRows();
        AppFacade.Instance.SendNotification(UIStringDefine.SHOW_VIP_WND);
        Play.Deliver(new QueryVipResp { vip_level = 1, vip_point = 150 });
        return Shown<VipWindow>();
    }

    // The VIP job: the VIP notification asks for the player's VIP, whose reply opens the window
    // with the level, the points towards the next level and a column of gains per level (and one
    // for the top level's extra gains).
    [Fact]
    public void VipReplyOpensTheWindowWithLevelPointsAndGains()
    {
        UnityEngine.EngineLoop.Reset();
        try
        {
            VipWindow window = OpenVip();
            Assert.Equal("1", Play.Text(window, "VipProgress/CurVipSpr/CurVipLevel"));
            Assert.Equal("2", Play.Text(window, "VipProgress/NextVipSpr/NextVipLevel"));
            Assert.Equal("150/300", Play.Text(window, "VipProgress/VipSlider/Foreground/VipSliderLabel"));
            UnityEngine.Transform grid = window.transform.Find("VipAttr/ScrollView/Grid");
            Assert.Equal(3, grid.childCount);
            Assert.Equal("+ 10", Play.Text(grid.GetChild(1).GetChild(0), "AttrNumLbl"));

            Play.Deliver(new VipInfoPush { vip_level = 2, vip_point = 320 });
            Assert.Equal("2", Play.Text(window, "VipProgress/CurVipSpr/CurVipLevel"));
            Assert.Equal(320, Singleton<VIPDataMgr>.Instance.VipInfo.point);
        }
        finally { DropVipRows(); }
    }

    // The VIP shop job: the add points button of the VIP window opens the points shop with the
    // level, the points and one item per VIP point item that the shop sells; the time shop shows
    // the VIP time items instead.
    [Fact]
    public void VipPointShopOpensFromTheVipWindow()
    {
        UnityEngine.EngineLoop.Reset();
        var items = new ItemData();
        items.itemPB.Add(new ItemPB { ID = 1300001, Name = "VipPoint100", Icon = "vip100", Txt = "t", Quality = 2, Type = 100, Subtypes = 10002, ShopID = 7 });
        items.itemPB.Add(new ItemPB { ID = 1300002, Name = "VipPointOff", Icon = "vip0", Txt = "t", Quality = 2, Type = 100, Subtypes = 10002 });
        items.itemPB.Add(new ItemPB { ID = 1300003, Name = "VipDay", Icon = "vipday", Txt = "t", Quality = 2, Type = 100, Subtypes = 10001, ShopID = 8 });
        Play.UseTable<ItemTable>().LoadTable(items);
        // The point item sells for silver, of which the player holds enough (and no gold).
        var goods = new ShopData();
        goods.shopPB.Add(new ShopPB { ID = 7, Sold = 1, PropID = new ItemField { ItemID = 1300001, Count = 1 }, NeedItem = new ItemField { ItemID = (int)ItemBaseType.Silver, Count = 100 } });
        Play.UseTable<ShopTable>().LoadTable(goods);
        Singleton<ServerDataMgr>.Instance.UpdateItemInfoDic(new System.Collections.Generic.List<ItemsField> {
            new ItemsField { item_id = (int)ItemBaseType.Silver, count = 300 }, new ItemsField { item_id = (int)ItemBaseType.Gold, count = 0 }, new ItemsField { item_id = 1300001, count = 0 } });
        var heard = Play.Listen("ShowShopBuyItem");
        try
        {
            VipWindow vip = OpenVip();
            Play.Click(vip, "VipProgress/AddVipPointBtn");
            VIPShopWindow window = Shown<VIPShopWindow>();
            Assert.Equal("1", Play.Text(window, "MiddlePoint/CurVipSpr/CurVipLevel"));
            Assert.Equal("150/300", Play.Text(window, "MiddlePoint/VipSlider/Foreground/VipSliderLabel"));
            Assert.True(window.transform.Find("MiddlePoint").gameObject.activeSelf);
            UnityEngine.Transform grid = window.transform.Find("ScrollView/Grid");
            Assert.Equal(1, grid.childCount);
            Assert.Equal("vip100", grid.GetChild(0).Find("Sprite/PropSprite").GetComponent<UISprite>().spriteName);
            // With none owned, its button opens the buy of shop row 7 as the silver covers the price.
            Play.Click(grid.GetChild(0), "UseBtn");
            Assert.Equal(7, heard.Body);

            AppFacade.Instance.SendNotification(UIStringDefine.SHOW_VIPSHOP_WND, VIPShopType.TimeShop);
            UnityEngine.EngineLoop.RunFrame();
            Assert.True(window.transform.Find("MiddleTime").gameObject.activeSelf);
            Assert.False(window.transform.Find("MiddlePoint").gameObject.activeSelf);
            Assert.Equal("vipday", grid.GetChild(grid.childCount - 1).Find("Sprite/PropSprite").GetComponent<UISprite>().spriteName);
        }
        finally
        {
            Play.Forget(heard);
            Play.DropTable<ShopTable>();
            Play.DropTable<ItemTable>();
            DropVipRows();
        }
    }

    // The privileges job: the union's privilege list push gives each member a grade (the first one
    // listed for a member named twice), a change push
    // raises one and a change to grade 0 drops one back to visitor, and the grades decide who
    // outranks whom.
    [Fact]
    public void PrivilegePushesGradeTheMembers()
    {
        PrivilegeMgr privileges = Singleton<PrivilegeMgr>.Instance;
        int self = Singleton<UserDataMgr>.Instance.UserID;
        var list = new PushUnionPrivilegesList();
        var high = new UnionPrivilegesInfo { grade = 4 };
        high.member_list.Add(self);
        var low = new UnionPrivilegesInfo { grade = 2 };
        low.member_list.AddRange(new[] { 801, 802, self });
        list.privileges_list.Add(high);
        list.privileges_list.Add(low);
        try
        {
            Play.Deliver(list);
            Assert.Equal(2, privileges.GetRGradeByPID(801));
            Assert.True(privileges.IsRLvLowThanMe(new BitPlayer { id = 801 }));

            Play.Deliver(new PushUnionPrivilegesChange { player_id = 801, old_grade = 2, new_grade = 4 });
            Assert.False(privileges.IsRLvLowThanMe(new BitPlayer { id = 801 }));
            Play.Deliver(new PushUnionPrivilegesChange { player_id = 802, old_grade = 2, new_grade = 0 });
            Assert.Equal((int)UnionPostType.Vistor, privileges.GetRGradeByPID(802));
        }
        finally { Play.Deliver(new PushUnionPrivilegesList()); }
    }

    // A sword (item 3000401, a weapon) as ItemTable, EquipLvTable and AttributeTable hold it.
    static void UseSwordRows()
    {
        UseEquipParts();
        var items = new ItemData();
        items.itemPB.Add(new ItemPB { ID = 3000401, Name = "Sword", Icon = "sword", Txt = "t", Quality = 2, PosType = 2 });
        Play.UseTable<ItemTable>().LoadTable(items);
        var levels = new EquipLvData();
        levels.equipLvPB.Add(new EquipLvPB { ID = 3000401, Lv = 1, PartType = 4, Attrs = "Atk,30", NeedTime = 600 });
        Play.UseTable<EquipLvTable>().LoadTable(levels);
        var attrs = new AttributeData();
        attrs.attributePB.Add(new AttributePB { ID = 21, Index = "Atk" });
        Play.UseTable<AttributeTable>().LoadTable(attrs);
    }

    static void DropSwordRows()
    {
        EquipDataMgr equips = Singleton<EquipDataMgr>.Instance;
        equips.RemoveActiveEquip(new EquipVO { ser_id = 71 });
        equips.RemoveFromEquipBag(new EquipVO { ser_id = 71 });
        Play.DropTable<EquipPartTable>();
        Play.DropTable<ItemTable>();
        Play.DropTable<EquipLvTable>();
        Play.DropTable<AttributeTable>();
    }

    // The equipment job: a click on the weapon slot of the lord detail opens the equip window for
    // weapons; the bag reply lists the sword, its wear button asks to wear it, the wear reply
    // shows it as worn in the window and on the lord's weapon slot, and the take off reply empties
    // both again.
    [Fact]
    public void EquipWindowListsTheBagAndWearsTheSword()
    {
        UnityEngine.EngineLoop.Reset();
        UseSwordRows();
        try
        {
            LordDetailWindow lord = OpenLordDetail();
            Play.Click(lord, "ContainerMiddle/WuQi");
            EquipWindow window = Shown<EquipWindow>();
            Assert.False(window.transform.Find("EquipingItem/content/BtnOff").gameObject.activeSelf);

            var bag = new EquipListResp();
            bag.equips.Add(new EquipInfo { ser_id = 71, cfg_id = 3000401, type = 4, num = 1 });
            Play.Deliver(bag);
            UnityEngine.Transform row = window.transform.Find("EquipScrollWindow/scrollView/table/upper_71");
            Assert.Equal("Sword", Play.Text(row, "ItemUpper/EquipName"));

            Play.Click(row, "ItemUpper/BtnWear");
            Play.Deliver(new EquipWearResp());
            Assert.Equal("Sword", Play.Text(window, "EquipingItem/content/EquipName"));
            Assert.Contains("30", Play.Text(window, "EquipingItem/content/LabelNumbers"));
            Assert.Equal("sword", lord.transform.Find("ContainerMiddle/WuQi/icon").GetComponent<UISprite>().spriteName);

            Play.Click(window, "EquipingItem/content/BtnOff");
            Play.Deliver(new EquipTakeOffResp());
            Assert.False(window.transform.Find("EquipingItem/content/BtnOff").gameObject.activeSelf);
            Assert.Equal("ZB_WQ0", lord.transform.Find("ContainerMiddle/WuQi/icon").GetComponent<UISprite>().spriteName);
        }
        finally { DropSwordRows(); }
    }

    // The forge job: the forge button of the equip window opens the forge at the weapon slot with
    // the weapons that can be forged; the forging push shows the sword being forged, the finished
    // push offers it to collect, and collecting returns the panel to idle.
    [Fact]
    public void ForgeOpensAtTheWeaponsAndShowsTheForging()
    {
        UnityEngine.EngineLoop.Reset();
        UseSwordRows();
        try
        {
            AppFacade.Instance.SendNotification("OPEN_EQUIP_WINDOW", 4);
            EquipWindow equips = Shown<EquipWindow>();
            Play.Click(equips, "BtnToMakeNew");
            ForgeWindow window = Shown<ForgeWindow>();
            UnityEngine.EngineLoop.RunFrame();
            Assert.Equal(6, window.transform.Find("ForgeItem/ForgeScrollWindow/scrollView/table").childCount);
            Assert.True(window.transform.Find("ForgeItem/ForgeScrollWindow/scrollView/table/WuQi/ForgeIcon/Selected").gameObject.activeSelf);
            Assert.False(window.transform.Find("EquipScrollWindow_TouKui").gameObject.activeSelf);
            UnityEngine.Transform row = window.transform.Find("EquipScrollWindow_WuQi/scrollView/table/upper_3000401");
            Assert.Equal("Sword", Play.Text(row, "ItemUpper/EquipName"));

            Play.Deliver(new MakeEquipChangePush { state = 1, equip = new EquipInfo { cfg_id = 3000401 } });
            Assert.Equal("Sword", Play.Text(window, "ForgeItem/belowScrollView/ForgeInfo/EquipName"));
            Assert.Equal(UIUtil.XLAT("IsForging"), Play.Text(window, "ForgeItem/belowScrollView/ForgeInfo/ForgeState"));
            Assert.Equal(DataUtil.SecondsFormat(600), Play.Text(window, "ForgeItem/belowScrollView/ForgeInfo/ForgeState/Timing/TimingNum"));

            Play.Deliver(new MakeEquipChangePush { state = 2, equip = new EquipInfo { ser_id = 72, cfg_id = 3000401 } });
            Assert.True(window.transform.Find("ForgeItem/belowScrollView/ForgeInfo/BtnCollect").gameObject.activeSelf);
            Assert.True(Singleton<EquipDataMgr>.Instance.FetchNewArrive(72));
            Play.Click(window, "ForgeItem/belowScrollView/ForgeInfo/BtnCollect");
            Assert.Null(Singleton<EquipDataMgr>.Instance.GetSvrPush());
            Assert.False(window.transform.Find("ForgeItem/belowScrollView/ForgeInfo").gameObject.activeSelf);
        }
        finally
        {
            Singleton<EquipDataMgr>.Instance.ClearSvrPush();
            DropSwordRows();
        }
    }

    // A forging push without progress shows the sword's forge time; the gold speed-up offers to
    // finish that time with gold.
    [Fact]
    public void ForgeGoldSpeedUpWithoutProgressOffersTheForgeTime()
    {
        UnityEngine.EngineLoop.Reset();
        UseSwordRows();
        try
        {
            AppFacade.Instance.SendNotification("OPEN_EQUIP_WINDOW", 4);
            Play.Click(Shown<EquipWindow>(), "BtnToMakeNew");
            ForgeWindow window = Shown<ForgeWindow>();
            Play.Deliver(new MakeEquipChangePush { state = 1, equip = new EquipInfo { cfg_id = 3000401 } });

            Play.Click(window, "ForgeItem/belowScrollView/ForgeInfo/GoldSpeed");
            GoldCoinAcceWindow gold = Shown<GoldCoinAcceWindow>();
            Assert.Equal(DataUtil.SecondsFormat(600), Play.Text(gold, "SpriteBottomBG/LabelRemainingTime"));
        }
        finally
        {
            Singleton<EquipDataMgr>.Instance.ClearSvrPush();
            DropSwordRows();
        }
    }

    // The forge's rows: the weapon row of the forge offers to check the sword's recipe, and its
    // button opens that recipe (not the equip row's wear).
    [Fact]
    public void ForgeRowOpensItsRecipe()
    {
        UnityEngine.EngineLoop.Reset();
        UseSwordRows();
        try
        {
            AppFacade.Instance.SendNotification("OPEN_EQUIP_WINDOW", 4);
            Play.Click(Shown<EquipWindow>(), "BtnToMakeNew");
            UnityEngine.Transform row = Shown<ForgeWindow>().transform.Find("EquipScrollWindow_WuQi/scrollView/table/upper_3000401");
            Assert.Equal(UIUtil.XLAT("Check"), Play.Text(row, "ItemUpper/BtnWear/Label"));
            Play.Click(row, "ItemUpper/BtnWear");
            Assert.Contains("Sword", Play.Text(Shown<ForgeDependencyWindow>(), "Top/Title"));
        }
        finally { DropSwordRows(); }
    }

    // The forge recipe job: the recipe notification opens the recipe of a helmet that needs two
    // swords, with the sword's stock against the need and the forge button shut while short.
    [Fact]
    public void ForgeRecipeShowsItsMaterials()
    {
        UnityEngine.EngineLoop.Reset();
        UseSwordRows();
        var items = TableDataMgr.GetTable<ItemTable>();
        var helm = new ItemData();
        helm.itemPB.AddRange(items.GetAllData());
        helm.itemPB.Add(new ItemPB { ID = 3000101, Name = "Helm", Icon = "helm", Txt = "t", Quality = 3, PosType = 2 });
        Play.UseTable<ItemTable>().LoadTable(helm);
        var levels = new EquipLvData();
        levels.equipLvPB.AddRange(TableDataMgr.GetTable<EquipLvTable>().GetAllData());
        levels.equipLvPB.Add(new EquipLvPB { ID = 3000101, Lv = 5, PartType = 1, Attrs = "Atk,50", NeedEquip = "3000401,2", NeedTime = 60 });
        Play.UseTable<EquipLvTable>().LoadTable(levels);
        try
        {
            AppFacade.Instance.SendNotification("OPEN_FORGE_EQUIP_DEPEND_WINDOW", 3000101);
            ForgeDependencyWindow window = Shown<ForgeDependencyWindow>();
            Assert.Contains("Helm", Play.Text(window, "Top/Title"));
            Assert.Equal("sword", window.transform.Find("Middle/Depends/Depend_1").GetComponent<UISprite>().spriteName);
            Assert.Equal("0/2", Play.Text(window, "Middle/Depends/Depend_1/number"));
            Assert.Equal(string.Empty, Play.Text(window, "Middle/Depends/Depend_2/number"));
            Assert.Equal(UnityEngine.Color.black, window.transform.Find("BtnForging").GetComponent<UISprite>().color);
        }
        finally { DropSwordRows(); }
    }

    // The lion upgrade job: the free experience button asks for experience and greys until the
    // lion's change push and the reply come, which show the new level and the uses left.
    [Fact]
    public void LionFreeExperienceRaisesTheLion()
    {
        UnityEngine.EngineLoop.Reset();
        LionDataCenter center = GiveLion();
        try
        {
            LionMainWnd main = OpenLionMain();
            Play.Click(main, "freeDevBtn");
            Assert.False(main.transform.Find("freeDevBtn").GetComponent<UnityEngine.BoxCollider>().enabled);

            Play.Deliver(new LionInfoChangePush { lion_id = 5, level = 13, exp = 20, name = "Rex", character_id = 202, free_times = 3 });
            Play.Deliver(new LionUseFreeExpResp());
            Assert.Equal("13", Play.Text(main, "expProgress/level/LvArt"));
            Assert.Contains(" 3/10", Play.Text(main, "freeDevBtn/Label"));
            Assert.True(main.transform.Find("freeDevBtn").GetComponent<UnityEngine.BoxCollider>().enabled);
        }
        finally
        {
            center.Clear();
            Play.DropTable<LionCharacterTable>();
        }
    }

    // The lion level effects: the level button opens the table of the current form's level tiers
    // and the extra effect of each.
    [Fact]
    public void LionLevelEffectsListTheFormsTiers()
    {
        UnityEngine.EngineLoop.Reset();
        LionDataCenter center = GiveLion();
        var tiers = new LionCharacterLvData();
        tiers.pbs.Add(new LionCharacterLvPB { ID = 1, Type = 202, MinLv = 1, ExtraAdd = 500 });
        tiers.pbs.Add(new LionCharacterLvPB { ID = 2, Type = 202, MinLv = 10, ExtraAdd = 2500 });
        tiers.pbs.Add(new LionCharacterLvPB { ID = 3, Type = 203, MinLv = 20, ExtraAdd = 5000 });
        Play.UseTable<LionCharacterLvTable>().LoadTable(tiers);
        try
        {
            LionMainWnd main = OpenLionMain();
            Play.Click(main, "lvDetailBtn");
            LionLvPlusPopup popup = Shown<LionLvPlusPopup>();
            var texts = new System.Collections.Generic.List<string>();
            foreach (UILabel label in popup.transform.Find("popBg/sheetView/root").GetComponentsInChildren<UILabel>())
                texts.Add(label.text);
            Assert.Equal(6, texts.Count);
            Assert.Equal(new[] { "1", "5%", "10", "25%" }, texts.GetRange(2, 4));
        }
        finally
        {
            center.Clear();
            Play.DropTable<LionCharacterTable>();
            Play.DropTable<LionCharacterLvTable>();
        }
    }

    // The lord upgrade prompt job: the player's info push, once past the first, opens the level up
    // prompt at the first level gained.
    [Fact]
    public void LordLevelPushOpensTheUpgradePrompt()
    {
        UnityEngine.EngineLoop.Reset();
        UserDataMgr user = Singleton<UserDataMgr>.Instance;
        int self = user.UserID, level = user.Level;
        Play.Deliver(new PushShortInfo { info = new ShortPlayer { id = self, name = user.UserName, level = level } });
        Play.Deliver(new PushShortInfo { info = new ShortPlayer { id = self, name = user.UserName, level = level } });
        Assert.Null(Play.Window<UpgradePromptWindow>());

        Play.Deliver(new PushShortInfo { info = new ShortPlayer { id = self, name = user.UserName, level = level + 2 } });
        UpgradePromptWindow window = Shown<UpgradePromptWindow>();
        Assert.Equal((level + 1).ToString(), Play.Text(window, "bgTexture/container/dkSpr/magLbl"));
        Assert.Equal(level + 2, user.Level);
    }
}
