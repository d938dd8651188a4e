/*
 * Fills one row of the shop's recycling list. OnInit finds `col` child ShopItem views. Each time
 * the list assigns this row an index, Init fetches that row's entries from ShopDataCenter. It
 * refreshes each entry's owned count of its exchange item, then hands the entry to the view in the
 * same column.
 */
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;
using System.Collections.Generic;

//商店item
public class ShopLoopItem : LoopItem
{
    string scrollView = "scrollViewBg/scrollView";

    List<ShopItem> items = new List<ShopItem>();

    //列数
    private int col = 1;

    protected override void OnInit()
    {
        for (int i = 0; i < col; i++)
        {
            var item = transform.Find("ShopItem" + i).GetComponent<ShopItem>();
            if (item == null)
                Debuger.LogError("ShopItem Not Find");
            items.Add(item);
        }
    }

    #region 回调

    public override void Init(int index)
    {
        //行索引

        _index = index;
        _size = Size;

        // The row index selects this row's entries, which are then read per column with i.
        var shopVOList = Singleton<ShopDataCenter>.Instance.GetShopItemVO(index);

        for (int i = 0; i < col; i++)
        {
            //当前拥有数量

            if (shopVOList[i] != null)
            {
                // Owned count is re-read on every row init, so a reused row shows the current
                // balance rather than the count from its last use.
                shopVOList[i].CurrentNum = Singleton<ShopDataCenter>.Instance.GetNeedItemCurrentNum(shopVOList[i].NeedItemInfo.ID);
            }

            items[i].InitView(shopVOList[i]);
        }

        UpdateBaseWidget();
    }

    private int CaculIndex(int index, int i)
    {
        return ((index - 1) * col + i);
    }

    #endregion
}
