/*
 * Builds the data for the quick buy window from the item, shop and server tables.
 * GetSubjectForSubType gives a subtype's title. GetOpenShoppingSubTypes and GetShoppingItems use
 * only shop rows with purchase type 1 or 2. GetShoppingItems turns each matching item into a
 * QuickBuyUseVO through InitItemVO. GetBaseRes wraps the resource supply list instead. msg holds
 * the message body that QuickBuyAndUseWindow reads.
 */
using System.Collections.Generic;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;

/// <summary>
/// 快速购买使用数据管理器
/// </summary>
public class QuickBuyUseDataMgr : Singleton<QuickBuyUseDataMgr>
{
    public QuickBuyUseDataMgr()
    {
        Init();
    }

    /// <summary>
    /// 消息体 每个窗口有其包含的标题,内容等
    /// </summary>
    public QuickBuyMsgBody msg 
    {
        get;
        set;
    }

    private void Init()
    {

    }

    /// <summary>
    /// 通过SubType得到该窗口的标题 如 食物 木材
    /// </summary>
    /// <param name="subType"></param>
    public string GetSubjectForSubType(int subType)
    {
        // Finds the first item row of this subtype, takes the first item id in its Params, and
        // translates that item's name. Example: a row with Subtypes 5 whose first param item is
        // 2001 gives the translated name of item 2001.
        ItemPB data = TableDataMgr.GetTable<ItemTable>().GetAllData().Find(x => { return x.Subtypes == subType; });
        if (data == null)
        {
            Debuger.LogError(string.Format("GetSubjectForSubType get data from ItemTable where subType = {0} returned null", subType));
            // Each failed lookup logs an error and returns null, which becomes the window title.
            return null;
        }

        if (data.Params == null || data.Params.Items == null || data.Params.Items.Count == 0)
        {
            Debuger.LogError(string.Format("GetSubjectForSubType data.Params.Items is null or zero data."));
            return null;
        }

        int id = data.Params.Items[0].ItemID;
        ItemPB item = TableDataMgr.GetTable<ItemTable>().GetDataByID(id);
        if (item == null || string.IsNullOrEmpty(item.Name))
        {
            Debuger.LogError(string.Format("GetSubjectForSubType TableDataMgr.GetTable<ItemTable>().GetDataByID:{0} returned null", id));
            return null;
        }

        return UIUtil.XLAT(item.Name, false, false);
    }

    public List<QuickBuyUseVO> GetShoppingItems(int subType) 
    {
        return GetOpenShoppingItems(subType);
    }

    /// <summary>
    /// 得到所有已开放的买卖类型
    /// </summary>
    /// <returns></returns>
    public List<int> GetOpenShoppingSubTypes() 
    {
        ShopTable shopTable = TableDataMgr.GetTable<ShopTable>();
        if (shopTable == null)
        {
            Debuger.LogError("QuickBuyUseDataMgr GetOpenShoppingSubTypes TableDataMgr.GetTable<ShopTable> returned null !");
            return null;
        }

        List<ShopPB> allData = shopTable.GetAllData();
        if (shopTable == null || allData.Count == 0)
        {
            Debuger.LogError("QuickBuyUseDataMgr GetOpenShoppingSubTypes GetAllData from ShopTable returned null or zero records!");
            return null;
        }

        // Only shop rows with purchase type 1 or 2 count as open.
        List<ShopPB> lst = allData.FindAll(x => { return x.PurchaseType == 1 || x.PurchaseType == 2; });
        if (lst == null || lst.Count == 0)
        {
            Debuger.LogError(string.Format("QuickBuyUseDataMgr GetOpenShoppingSubTypes find data where PurchaseType==1 or 2  from ShopTable returned null or zero records!"));
            return null;
        }

        // One entry is added per shop row, so a subtype shared by several rows appears more than
        // once.
        List<int> subTypeLst = new List<int>();
        foreach (ShopPB pb in lst)
        {
            subTypeLst.Add(pb.SubType);
        }
        
        return subTypeLst;
    }

    /// <summary>
    /// 得到可以买卖的道具s
    /// </summary>
    /// <param name="subType">道具类型</param>
    /// <returns></returns>
    private List<QuickBuyUseVO> GetOpenShoppingItems(int subType)
    {
        ShopTable shopTable = TableDataMgr.GetTable<ShopTable>();
        if (shopTable == null)
        {
            Debuger.LogError("QuickBuyUseDataMgr GetOpenShoppingItems TableDataMgr.GetTable<ShopTable> returned null !");
            return null;
        }

        List<ShopPB> allData = shopTable.GetAllData();
        if (shopTable == null || allData.Count == 0)
        {
            Debuger.LogError("QuickBuyUseDataMgr GetOpenShoppingItems GetAllData from ShopTable returned null or zero records!");
            return null;
        }

        List<ShopPB> lst = allData.FindAll(x => { return x.PurchaseType == 1 || x.PurchaseType == 2; });
        if (lst == null || lst.Count == 0)
        {
            Debuger.LogError(string.Format("QuickBuyUseDataMgr GetOpenShoppingItems find data where PurchaseType==1 or 2  from ShopTable returned null or zero records!"));
            return null;
        }
        List<QuickBuyUseVO> vo = new List<QuickBuyUseVO>();

        //遍历shopPB,找到相对于的itemPB, 初始化QuickBuyUseVO
        foreach (ShopPB pb in lst)
        {
            // A shop row whose item is missing stops the whole call with null; the row is not
            // skipped.
            ItemPB item = TableDataMgr.GetTable<ItemTable>().GetDataByShopID(pb.ID);
            if (item == null)
            {
                Debuger.LogError(string.Format("QuickBuyUseDataMgr GetOpenShoppingItems GetDataByShopID:{0} from ItemTable failure!", pb.ID));
                return null;
            }

            // Rows of other subtypes are skipped only after their item is found, so a missing item
            // of any subtype still stops the call.
            if (item.Subtypes != subType)
            {
                continue;
            }
            ResSupplyItemVO supplyVO = new ResSupplyItemVO();
            // vo is passed by ref so that InitItemVO can set it to null.
            InitItemVO(item, ref supplyVO);
            QuickBuyUseVO newVO = new QuickBuyUseVO(supplyVO);
            // The purchase type and Sold value come from the shop row, not the item row.
            newVO.PurchaseType = pb.PurchaseType;
            newVO.Sold = pb.Sold;
            vo.Add(newVO);
        }
        return vo;
    }

    /// <summary>
    /// 得到那些可以补给的基础材料,food,wood,stone,dia等
    /// </summary>
    /// <param name="subType"></param>
    /// <returns></returns>
    public List<QuickBuyUseVO> GetBaseRes(int subType) 
    {
        List<ResSupplyItemVO> lst = Singleton<ResSupplyDataMgr>.Instance.GetResList(subType);
        if (lst == null || lst.Count == 0)
        {
            // Returns null, not an empty list, when there are no resources for the subtype.
            return null;
        }
        List<QuickBuyUseVO> vo = new List<QuickBuyUseVO>();
        foreach (ResSupplyItemVO itemInfo in lst)
        {
            QuickBuyUseVO newVO = new QuickBuyUseVO(itemInfo);
            vo.Add(newVO);
        }
        return vo;
    }

    private void InitItemVO(ItemPB item,ref ResSupplyItemVO vo)
    {
        vo.ItemInfo = item;

        int needNum = 0;
        // For an item with a shop row, Gold is the number of entries in that row's NeedItem list.
        // For example, two entries give Gold 2.
        if (item.ShopID != 0)
        {
            ShopPB shop = TableDataMgr.GetTable<ShopTable>().GetData(item.ShopID);
            if (shop == null)
            {
                Debuger.LogError("ShopPB ShopID=" + item.ShopID + "Not Find");
                // A missing shop row sets the caller's vo to null through the ref.
                vo = null;
                return;
            }
            needNum = shop.NeedItem.Count;
        }

        ItemsField info = Singleton<ServerDataMgr>.Instance.GetItemInfo(item.ID);
        // An item the player owns keeps its count and needs no buying. An item not owned and with
        // no shop row (ShopID 0) gives null. Otherwise ItemNum is 0 and IsNeedBuy is true.
        if (info != null && info.count > 0)
        {
            vo.ItemNum = info.count;
            vo.IsNeedBuy = false;
            vo.Gold = needNum;
        }
        else
        {
            if (item.ShopID == 0)
            {
                vo = null;
                return;
            }
            vo.ItemNum = 0;
            vo.IsNeedBuy = true;
            vo.Gold = needNum;
        }
    }
}
