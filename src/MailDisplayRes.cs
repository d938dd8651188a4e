/*
 * Shows a resource list in a mail under a three-part header. Draw sets the header and creates one
 * pooled MailResDetailItem per known item in base_res inside the grid. It then lays out the grid
 * and table and resizes the background to the table's bounds. ReleaseToPool returns the grid's
 * item objects to the pool.
 */
using System.Collections.Generic;
using UnityEngine;
using Table = SoltaTo.PB.Table;

/// <summary>
/// 用来作为一个邮件组件,填入邮件的内容
/// </summary>
public class MailDisplayRes : MonoBehaviour, IPoolRelease
{
    public static string PrefabPath = "Prefabs/UI/Common/MailSystem/MailDisplayRes";
    private CommonHeadBar headBar;
    private UITable table;
    private UIGrid grid;
    private UIWidget baseBg;

    private List<int> showList;
    /// <summary>
    /// Set at the start of Draw because GetAboutValue reads it while the items are built.
    /// </summary>
    private bool isAbout;

    private void Awake()
    {
        baseBg = transform.GetComponent<UIWidget>();
        table = transform.Find("table").GetComponent<UITable>();
        headBar = table.transform.Find("CommonHeadBar").GetComponent<CommonHeadBar>();
        grid = table.transform.Find("grid").GetComponent<UIGrid>();
    }


    public void Draw(string _left, string _center, string _right, List<SoltaTo.PB.Proto.ItemsField> base_res, List<SoltaTo.PB.Proto.ItemsField> field_res,bool isAbout)
    {
        this.isAbout = isAbout;
        headBar.Set(_left, _center, _right);
        // A null list leaves the header set but adds no items and does not resize the background.
        if (base_res == null)
        {
            Debuger.LogError("服务器数据为空。断点查看");
            return;
        }
        for (int i = 0; i < base_res.Count; i++)
        {
            int id = base_res[i].item_id;
            var item = Table.TableDataMgr.GetTable<Table.ItemTable>().GetData(id) as Table.ItemPB;
            // Unknown item ids are skipped, but i still counts them, so the indices passed to Set
            // can have gaps; for example ids at 0 and 2 with a bad id at 1 give indices 0 and 2.
            if (item == null)
            {
                Debuger.LogError("物品id错误---id--->"+id);
                continue;
            }
            GameObject obj = Singleton<ResourceMgr>.Instance.LoadObject(MailResDetailItem.PrefabPath, ResourceMgr.PoolType.ui, LoadType.Resources);
            var script = obj.GetComponent<MailResDetailItem>();
            ComUtil.AttachIdentity(grid.transform, script.transform);
            script.Set(i, item.Icon, UIUtil.XLAT(item.Name), null, GetAboutValue(DataUtil.NumberFormat(base_res[i].count)));
        }
        // The grid is laid out first so the table sees the grid's final size when it positions its
        // children.
        grid.Reposition();
        table.Reposition();
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(table.transform, string.Empty);
        // The background height is the table's bounds height rounded up plus 2; for example 153.4
        // gives 154 + 2 = 156.
        baseBg.height = Mathf.CeilToInt(bounds.size.y) + 2;
    }

  
    public void ReleaseToPool()
    {
        Transform con = grid.transform;
        UIUtil.ReleaseUIObj(con,false);
    }

    /// <summary>
    /// Prefixes "≈" when the amounts are estimates, for example "500" becomes "≈500"; otherwise it
    /// returns the text unchanged.
    /// </summary>
    string GetAboutValue(string src)
    {
        if(isAbout)
        {
            return string.Format("≈{0}", src);
        }
        return src;
    }
}
