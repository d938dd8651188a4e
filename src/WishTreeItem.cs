/*
 * Drives one wish tree item cell. InitItem takes a type row and the tree row for the building's
 * current level, splits the tree row's '|'-separated per-item columns, sets the icon from the item
 * table, and then locks or unlocks the cell by comparing the castle level with the level in the
 * type row's start condition. An unlocked cell shows the resource amount the next wish yields, and
 * either a free label or a gold price, read from the shared WishTreeDataMgr counters. Clicking
 * sends a use request through WishTreeProxy, sometimes after a gold confirmation box. The proxy's
 * response broadcasts "update_wish_tree_item_data", which UpdateItemData receives only while this
 * object is enabled.
 */
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;
using System;
// 奇迹树的物品子物体
internal class WishTreeItem : UIBase
{
    private const string lockSpr = "LockSpr";                               // 解锁按钮
    private const string iconSpr = "IconSpr";                               // 物品按钮
    private const string resourceNumSpr = "ResourceNumSpr";                 // 资源面板
    private const string resourceNumLabel = "ResourceNumSpr/ResourceNumLabel";  // 资源数量标签
    private const string descBG = "DescBG";                                 // 描述面板
    private const string descLabel = "DescBG/Label";                        // 描述标签        
    private const string goldSpr = "DescBG/GoldSpr";                        // 元宝图片
    private const string goldNumLabel = "DescBG/GoldSpr/GoldNumLabel";      // 元宝数量标签

    private WishTreeTypePB itemTypeData = new WishTreeTypePB();             // 物品的表格数据
    private WishTreePB itemTreeData = new WishTreePB();                     // 物品关于树的表格数据
    public int ID { get; set; }                                             // 物品Id
    private string[] ResStart;                                              // 初始资源数量
    private string[] ResIncrease;                                           // 资源的增量
    /// <summary>
    /// Castle level needed to unlock this cell, taken from the second comma-separated value of
    /// StartCondition. It stays 0 when that value is missing, so IsOpen then only needs a castle to
    /// exist.
    /// </summary>
    private int conditionLevel;                

    protected override void OnInit()
    {
        // Caches the child nodes by path so later Trans[...] lookups resolve. Only the icon gets a
        // click handler; the lock sprite takes no clicks.
        Trans.Init(new string[] { lockSpr, iconSpr, resourceNumLabel, descBG, descLabel, goldSpr });
        Trans[iconSpr].onClick = OnWishTreeItemClick;
    }

    /// <summary>
    /// 初始化每个物品
    /// </summary>
    /// <param name="data"></param>
    /// <param name="wishTreeData"></param>
    public void InitItem(SoltaTo.PB.Table.WishTreeTypePB data, SoltaTo.PB.Table.WishTreePB wishTreeData)
    {
        ID = data.ID;
        itemTypeData = data;
        itemTreeData = wishTreeData;
        // Both arrays hold one entry per item and are indexed by ID - 1 in UpdateResNum, so item
        // IDs are expected to start at 1 in table order. For example, ResStart "1,100|2,200" gives
        // the item with ID 2 the entry "2,200".
        ResStart = wishTreeData.ResStart.Split('|');
        ResIncrease = wishTreeData.ResIncrease.Split('|');
        ItemPB itemData = TableDataMgr.GetTable<ItemTable>().GetData(data.Icon);
        if (itemData != null)
        {
            Trans[iconSpr].spriteName = itemData.Icon;
        }
        // Only the second comma-separated value is used, as the castle level. With fewer than two
        // values the cell keeps its prefab look and conditionLevel stays 0.
        string[] condition = data.StartCondition.Split(',');
        if (condition.Length < 2)
            return;
        conditionLevel = int.Parse(condition[1]);
        // The locked branch tints the icon black and disables its collider, so the cell cannot be
        // clicked. It also shows the tips text in place of the price.
        if (IsOpen(conditionLevel))
        {   // 达到解锁条件，可用状态
            Trans[lockSpr].activeSelf = false;
            Trans[iconSpr].sprite.color = UnityEngine.Color.white;
            Trans[iconSpr].boxcollider.enabled = true;
            Trans[resourceNumSpr].activeSelf = true;
            UpdateResNum();
        }
        else
        {   // 未到解锁条件，不可用状态
            Trans[lockSpr].activeSelf = true;
            Trans[iconSpr].sprite.color = UnityEngine.Color.black;
            Trans[iconSpr].boxcollider.enabled = false;
            Trans[descLabel].text = UIUtil.XLAT(data.WishingTips);
            Trans[resourceNumSpr].activeSelf = false;
            Trans[goldSpr].activeSelf = false;
        }
    }

    /// <summary>
    /// 物品是否解锁
    /// </summary>
    /// <param name="lv"></param>
    /// <returns></returns>
    private bool IsOpen(int lv)
    {
        CityEntity castle = CityMgr.GetEntitySingle(BuildType.Castle);
        if (castle == null) return false;
        // The cell unlocks once the castle level reaches lv. For example, castle level 5 with lv 5
        // returns true; if there is no castle, the cell stays locked.
        return castle.EntityVO.Level >= lv;
    }

    /// <summary>
    /// 更新资源数量
    /// </summary>
    private void UpdateResNum()
    {
        // The amount shown is the base amount plus clicks times the increase, so each wish on this
        // item raises the next yield.
        int clickNum = Singleton<WishTreeDataMgr>.Instance.GetItemClickNumData(ID); // 已点击次数 

        // Each ResStart entry is a pair: the first value is compared with the type row's Icon item
        // id, and the second is the base amount.
        string[] condition = ResStart[ID - 1].Split(',');
        if (condition.Length < 2 && int.Parse(condition[0]) != itemTypeData.Icon) // 表格ID与物品id一致
            return;
        // Example: entry "3,500", increase "50" and clickNum 2 give 500 + 2 * 50 = 600.
        Trans[resourceNumLabel].text = (int.Parse(condition[1]) + clickNum * int.Parse(ResIncrease[ID - 1])).ToString();

        // 物品显示（免费/元宝）
        if (HasFreeNum())
        {
            Trans[goldSpr].activeSelf = false;
            Trans[descLabel].text = UIUtil.XLAT("Free");
        }
        else
        {
            Trans[goldSpr].activeSelf = true;
            Trans[descLabel].text = string.Empty;
            int useGoldNum = Singleton<WishTreeDataMgr>.Instance.GetUseGoldNumData(ID);
            // The gold price grows linearly with gold wishes already paid on this item. For
            // example, Incrementgold 20 after 3 paid wishes gives 20 * 4 = 80.
            Trans[goldNumLabel].text = (itemTreeData.Incrementgold * (useGoldNum + 1)).ToString();
        }
    }

    /// <summary>
    /// 道具次数是否有剩余
    /// </summary>
    /// <returns></returns>
    private bool HasFreeNum()
    {
        // Free and prop counts are summed, so either one being above zero makes the next wish
        // free.
        if (Singleton<WishTreeDataMgr>.Instance.RemainFreeNum + Singleton<WishTreeDataMgr>.Instance.RemainPropNum > 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 点击物品
    /// </summary>
    private void OnWishTreeItemClick()
    {
        // RemainTotalNum is the overall cap. At zero only the message box appears: no request is
        // sent and no sound plays.
        if (Singleton<WishTreeDataMgr>.Instance.RemainTotalNum <= 0)
        {
            MsgBoxBase msg = Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("WishMax"), MsgBoxType.Title | MsgBoxType.Close | MsgBoxType.Confirm, string.Empty, string.Empty);
            msg.OnConfirm(() =>
            {
            });

        }
        else
        {// 有剩余次数，点击之后弹出物品增加提示

            // The amount shown is stored before the request, so the handler can compare it with
            // the reward. The label must hold the plain integer written by UpdateResNum, or
            // int.Parse throws.
            Singleton<WishTreeDataMgr>.Instance.baseNum = int.Parse(Trans[resourceNumLabel].text);

            if (HasFreeNum())  // 有免费次数/已购买有道具次数
            {
                BaseProxy<WishTreeProxy>.Instance.SendUseWishTreeItemReq(ID);
            }
            else
            {
                // Confirming clears isShowUseGoldTip, so later gold wishes skip the box until
                // something sets the flag again. Cancelling sends nothing.
                if (Singleton<WishTreeDataMgr>.Instance.isShowUseGoldTip)
                {   // 无免费次数、无道具次数、显示消耗框
                    MsgBoxBase msg = Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("WishGoldUse"), MsgBoxType.Title | MsgBoxType.Close | MsgBoxType.Cancel | MsgBoxType.Confirm, string.Empty, string.Empty);
                    msg.OnConfirm(() =>
                    {
                        Singleton<WishTreeDataMgr>.Instance.isShowUseGoldTip = false;
                        BaseProxy<WishTreeProxy>.Instance.SendUseWishTreeItemReq(ID);
                    });
                }
                else
                {   //无免费次数、无道具次数、不显示
                    BaseProxy<WishTreeProxy>.Instance.SendUseWishTreeItemReq(ID);
                }
            }
            // 播放点击物品的音效
            PlaySoundOnItemClick(ID);
        }

    }

    /// <summary>
    /// 点击物品时播放的音效
    /// </summary>
    /// <param name="id"></param>
    private void PlaySoundOnItemClick(int id)
    {
        // ID is compared with WishItemType values; an ID that matches none of the four plays no
        // sound.
        switch (id)
        {
            case (int)WishItemType.Food:
                SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.CITY_WISH_FOOD);
                break;
            case (int)WishItemType.Wood:
                SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.CITY_WISH_WOOD);
                break;
            case (int)WishItemType.Iron:
                SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.CITY_WISH_ORE);
                break;
            case (int)WishItemType.Silver:
                SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.CITY_WISH_SILVER);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 刷新物品数据
    /// </summary>
    /// <param name="id"></param>
    private void UpdateItemData(int id)
    {
        // The broadcast carries the id of the item that was wished on, so only that cell
        // recomputes its amount. The proxy broadcasts 0 after a prop use, which here changes only
        // the free or gold state below.
        if (id == ID)
        {
            UpdateResNum();
        }
        // 更新资源解锁状态
        if (IsOpen(conditionLevel))
        {   // 达到解锁条件，可用状态
            Trans[lockSpr].activeSelf = false;
            Trans[iconSpr].sprite.color = UnityEngine.Color.white;
            Trans[iconSpr].boxcollider.enabled = true;
            Trans[resourceNumSpr].activeSelf = true;
            if (HasFreeNum())
            {
                Trans[goldSpr].activeSelf = false;
                Trans[descLabel].text = UIUtil.XLAT("Free");
            }
            else
            {
                Trans[goldSpr].activeSelf = true;
                Trans[descLabel].text = string.Empty;
                int useGoldNum = Singleton<WishTreeDataMgr>.Instance.GetUseGoldNumData(ID);
                Trans[goldNumLabel].text = (itemTreeData.Incrementgold * (useGoldNum + 1)).ToString();
            }
        }
    }
    protected override void OnEnable()
    {
        // The listener is active only while the cell is enabled, so hidden cells ignore item
        // updates.
        RegGlobalEvent();
    }

    protected override void OnDisable()
    {
        // Removal must use the same method group that was added in RegGlobalEvent, or the handler
        // stays registered.
        RemoveGlobalEvent();
    }

    private void RegGlobalEvent()
    {
        Singleton<GlobalEventMgr>.Instance.AddListener<int>("update_wish_tree_item_data", UpdateItemData);
    }
    private void RemoveGlobalEvent()
    {
        Singleton<GlobalEventMgr>.Instance.RemoveListener<int>("update_wish_tree_item_data", UpdateItemData);
    }
}
