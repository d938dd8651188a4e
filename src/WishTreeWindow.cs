/*
 * Runs the full-screen wish tree panel. InitWindow builds one WishTreeItem per type row, all
 * sharing the tree row for the building's current level. It then fills the remaining-count labels,
 * the base resource amounts, the grayed state of each resource block by castle level, and the wish
 * button count. Counts come from WishTreeDataMgr and ServerDataMgr, and the mediator calls the
 * public update methods again on notifications. The wish button either shows a toast when the
 * player holds none of item 1101109 or sends a notification to show the prop-use tips.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;


/// <summary>
/// 许愿树UI界面
/// </summary>
internal class WishTreeWindow : UIFullScreen
{
    #region 节点名称
    private const string nameLabel = "Top/NameLabel";                    // 名称标签
    private const string closeButton = "Top/CloseButton";                // 关闭按钮
    private const string backButton = "Top/BackButton";                  // 返回按钮

    private const string grid = "Grid/grid";                             // 存储气泡的UIGrid

    private const string foodItem = "ResourceContainer/FoodItemBG";       // 食物资源块
    private const string woodItem = "ResourceContainer/WoodItemBG";       // 木头资源块
    private const string ironItem = "ResourceContainer/IronItemBG";       // 铁矿资源块
    private const string silverItem = "ResourceContainer/SilverItemBG";    // 银矿资源块

    private const string foodNumLabel = "ResourceContainer/FoodItemBG/FoodNumLabel";       // 食物资源数量
    private const string woodNumLabel = "ResourceContainer/WoodItemBG/WoodNumLabel";       // 木头资源数量
    private const string ironNumLabel = "ResourceContainer/IronItemBG/IronNumLabel";       // 铁矿资源数量
    private const string silverNumLabel = "ResourceContainer/SilverItemBG/SilverNumLabel";     // 银矿资源数量

    private const string freeNumLabel = "FreeNumLabel";                                     // 免费次数剩余
    private const string totalNumLabel = "TotalNumLabel";                                   // 总共剩余次数
    private const string tipsLabel = "Bottom/TipsLabel";                                    // 任务说明

    private const string wishButton = "ResourceContainer/WishButton";       // 祈愿按钮
    private const string wishButtonLabel = "ResourceContainer/WishButton/WishButtonLabel";// 祈愿按钮标签
    #endregion

    protected override void OnInit()
    {
        // parts注入
        this.Trans.Init(new string[] { nameLabel, closeButton, backButton, grid, foodItem, woodItem, ironItem ,silverItem,
                                       freeNumLabel, tipsLabel, wishButton, wishButtonLabel});
        // 事件绑定
        this.Trans[backButton].onClick = this.OnBackBtnClick;
        this.Trans[closeButton].onClick = this.OnCloseBtnClick;
        this.Trans[wishButton].onClick = this.OnWishButtonClick;
        // 标题
        this.SetTitleName(nameLabel, "WishingTree");
    }
    /// <summary>
    /// 初始化许愿树界面
    /// </summary>
    public void InitWindow()
    {
        // 首先创建物品
        CityEntity cityEntity = CityMgr.GetEntitySingle(BuildType.WishingTree);
        if (cityEntity == null) return;
        // Rows are looked up by the wish tree building's level, and only the first row is used. An
        // empty list leaves the grid without cells and the labels unfilled.
        List<WishTreePB> wishlist = TableDataMgr.GetTable<WishTreeTable>().GetDataByLv(cityEntity.EntityVO.Level);
        if (wishlist.Count < 1) return;
        List<SoltaTo.PB.Table.WishTreeTypePB> WishTreeTypeList = TableDataMgr.GetTable<SoltaTo.PB.Table.WishTreeTypeTable>().GetAllData();
        for (int i = 0; i < WishTreeTypeList.Count; i++)
        {             // 创建物品

            // Each cell is loaded from the ui pool and attached under the grid. Reposition after
            // the loop lays out all of them at once.
            GameObject treeChild = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/WishTree/WishTreeItem", ResourceMgr.PoolType.ui, LoadType.Resources);
            ComUtil.AttachIdentity(this.Trans[grid].transform, treeChild.transform);
            WishTreeItem wishTreeItem = treeChild.GetComponent<WishTreeItem>();
            wishTreeItem.InitItem(WishTreeTypeList[i], wishlist[0]);
        }
        this.Trans[grid].grid.Reposition();

        // 更新消耗面板的剩余次数
        UpdateRemainNum();
        // 更新资源数量
        UpdateResourceNumLabel();
        // 更新资源运作条
        UpdateResStrip();
        //更新祈愿石数量
        UpdateWishStoneNum();

        // 更新任务提示
        Trans[tipsLabel].text = UIUtil.XLAT("WishDesc");
    }

    /// <summary>
    /// 更新剩余次数
    /// </summary> 
    public void UpdateRemainNum()
    {
        if (HasFreeNum())
        {
            Trans[freeNumLabel].activeSelf = true;
            Trans[totalNumLabel].activeSelf = false;
            // The free label shows the combined count; for example, 2 free and 1 prop give
            // "Free:3". Otherwise the total remaining appears with a localized prefix.
            Trans[freeNumLabel].text = "Free:" + (Singleton<WishTreeDataMgr>.Instance.RemainFreeNum + Singleton<WishTreeDataMgr>.Instance.RemainPropNum);
        }
        else
        {
            Trans[freeNumLabel].activeSelf = false;
            Trans[totalNumLabel].activeSelf = true;
            Trans[totalNumLabel].text = UIUtil.XLAT("Remainder") + Singleton<WishTreeDataMgr>.Instance.RemainTotalNum;
        }
        UpdateWishStoneNum();  // 更新祈愿石数量

    }

    /// <summary>
    /// 是否有免费次数
    /// </summary>
    /// <returns></returns>
    private bool HasFreeNum()
    {
        if (Singleton<WishTreeDataMgr>.Instance.RemainFreeNum + Singleton<WishTreeDataMgr>.Instance.RemainPropNum > 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 更新资源标签数量
    /// </summary>
    public void UpdateResourceNumLabel()
    {
        int food = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Food);
        int wood = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Wood);
        int iron = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Iron);
        int silver = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Silver);
        // Amounts are passed through DataUtil.NumberFormatShort before display.
        Trans[foodNumLabel].text = DataUtil.NumberFormatShort(food);
        Trans[woodNumLabel].text = DataUtil.NumberFormatShort(wood);
        Trans[ironNumLabel].text = DataUtil.NumberFormatShort(iron);
        Trans[silverNumLabel].text = DataUtil.NumberFormatShort(silver);
    }
    /// <summary>
    /// 更新资源运作条
    /// </summary>
    public void UpdateResStrip()
    {
        BuildInfo buildInfo = Singleton<ServerDataMgr>.Instance.GetBuildInfoByBuildType(BuildType.Castle);
        if (buildInfo == null)
        {
            Debuger.LogError("WishTreeWindow UpdateResStrip() No Find ChengBao buildinfo");
            return;
        }
        // The castle level is read from the BuildLv row found by config_id, not directly from the
        // build info.
        BuildLvPB buildLvPB = TableDataMgr.GetTable<BuildLvTable>().GetData(buildInfo.config_id);
        if (buildLvPB == null)
        {
            Debuger.LogError("WishTreeWindow UpdateResStrip() buildLvPB is null! " + buildInfo.config_id);
            return;
        }
        IsResOpenLv(Trans[foodItem], BuildType.Farm, buildLvPB.lv);
        IsResOpenLv(Trans[woodItem], BuildType.Sawmill, buildLvPB.lv);
        IsResOpenLv(Trans[ironItem], BuildType.IronMine, buildLvPB.lv);
        IsResOpenLv(Trans[silverItem], BuildType.SilverMine, buildLvPB.lv);
    }
    private void IsResOpenLv(UITransform trans, BuildType type, int buildLv)
    {
        // 建筑等级大于开放等级
        BuildPB build = TableDataMgr.GetTable<BuildTable>().GetData((int)type);
        if (build == null)
        {
            Debuger.LogError("MainWindow IsResOpenLv() Not Find BuildType=" + type);
            return;
        }
        // A block is grayed while the castle level is below that building's OpnLv. For example,
        // castle level 4 and OpnLv 5 gray it.
        UIUtil.SetButtonGray(trans, buildLv < build.OpnLv);
    }

    /// <summary>
    /// 祈愿按钮点击，把祈愿细道具显示在UI窗口上
    /// </summary>
    private void OnWishButtonClick()
    {
        // The same item id is used in UpdateWishStoneNum. The count is read before the null check.
        ItemPB itemPB = TableDataMgr.GetTable<ItemTable>().GetData(1101109);
        int count = Singleton<ServerDataMgr>.Instance.GetItemInfoNum(1101109);

        if (itemPB == null)
        {
            Debuger.LogError("data is null");
            return;
        }
        // With free or prop wishes left, the click does nothing. With none left and no stock, a
        // toast names the item. Otherwise the item is wrapped as a propItem and the tips
        // notification is sent.
        if (Singleton<WishTreeDataMgr>.Instance.RemainFreeNum + Singleton<WishTreeDataMgr>.Instance.RemainPropNum > 0)
        {
            //有免费次数
        }
        else if (count <= 0)
        {
            //个数为0
            Singleton<UIMgr>.Instance.Toast(string.Format(UIUtil.XLAT("ItemNotEnough"), UIUtil.XLAT(itemPB.Name)));
        }
        else
        {
            // 显示道具提示窗口
            ItemBase itemBase = new ItemBase(Singleton<ServerDataMgr>.Instance.GetItemInfo(1101109), ItemType.propItem);
            AppFacade.Instance.SendNotification("show_ues_vip_prop_tips", itemBase);
        }
    }

    /// <summary>
    /// 更新祈愿石上的数量
    /// </summary>
    private void UpdateWishStoneNum()
    {
        if (Singleton<WishTreeDataMgr>.Instance.RemainFreeNum + Singleton<WishTreeDataMgr>.Instance.RemainPropNum > 0)
        {
            // While free or prop wishes remain, the button shows their sum, such as "x3".
            // Otherwise it shows how many of item 1101109 the player holds.
            Trans[wishButtonLabel].text = UIUtil.GetBoldBBCodeString("x" + (Singleton<WishTreeDataMgr>.Instance.RemainFreeNum + Singleton<WishTreeDataMgr>.Instance.RemainPropNum));
        }
        else
        {
            Trans[wishButtonLabel].text = UIUtil.GetBoldBBCodeString("x" + Singleton<ServerDataMgr>.Instance.GetItemInfoNum(1101109));
        }
    }

    public override void OnPreClose()
    {
    }
}
