/*
 * Shows a reward popup. BeginRender keeps the entries whose item_id is found in ItemTable.
 * HandleProp clones the hidden prop template under root once per entry, up to 100, and gives each
 * clone a grid target before starting its animation. Each BagFloatItem reports back through
 * OnFinal, and once the finished count equals the number spawned, the window pops itself after 0.6
 * seconds. Clicking UIBlurHQ pops it at once, and the test region renders random rewards drawn
 * from the whole item table.
 */
using UnityEngine;
using System;
using SoltaTo.PB.Table;
using System.Collections.Generic;
using SoltaTo.PB.Proto;

/// <summary>
/// 通用奖励界面
/// </summary>
public class BagCommomRewardWnd : UIBase
{
    const string basicRes = "basicRes";
    const string prop = "prop";
    const string root = "root";
    const string endPoint = "endPoint";

    /// <summary>
    /// Cap on spawned items: with 130 kept entries, realCount becomes 100 and the other 30 are not
    /// shown.
    /// </summary>
    const int maxCount = 100;
    /// <summary>
    /// realCount is the number of items spawned by the last HandleProp call, and finalCount is how
    /// many of them have finished; Onfinal compares the two to decide when to close.
    /// </summary>
    int realCount;
    int finalCount;
    public int testCount = 10;
    float delayCloseTime = 0.6f;

    List<ItemsField> basicResList = new List<ItemsField>();
    List<ItemsField> propList = new List<ItemsField>();

    public BagCommomRewardWnd()
    {

    }

    protected override void OnInit()
    {
        Trans.Init(new string[] { basicRes, prop, root, endPoint });
        Trans["UIBlurHQ"].onClick = () =>
        {
            Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
        };
    }

    public void BeginRender(List<ItemsField> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            var itemConfig = TableDataMgr.GetTable<ItemTable>().GetData(list[i].item_id);
            if (itemConfig == null)
            {
                continue;
            }

            propList.Add(list[i]);
        }

        HandleProp(propList);
    }

    void HandleProp(List<ItemsField> propList)
    {
        if (propList == null || propList.Count == 0)
        {
            return;
        }

        // Reset before spawning so a count left from an earlier run cannot reach realCount early
        // and close the window.
        finalCount = 0;

        realCount = propList.Count > maxCount ? maxCount : propList.Count;

        GridFormationTool gridTool = new GridFormationTool(130, 160, 5);
        // Calc returns one local position per item, read by the same index as the spawn loop
        // below.
        List<Vector3> gridList = gridTool.Calc(realCount);

        for (int i = 0; i < realCount; i++)
        {
            var go = GameObject.Instantiate(Trans[prop].gameObject);
            go.SetActive(true);
            BagFloatItem item = go.GetComponent<BagFloatItem>();
            ComUtil.Attach(Trans[root].transform, go.transform);
            // Each clone starts at root's origin; PosStep1 carries the grid slot it moves to.
            go.transform.localPosition = Vector3.zero;
            ItemBase data = new ItemBase(propList[i].item_id, ItemType.propItem);
            data.Count = propList[i].count;
            // Only clones that carry a BagFloatItem are drawn, subscribed to Onfinal and started.
            if (null != item)
            {
                item.DrawItem(data);
                item.OnFinal += Onfinal;

                item.PosStep1 = gridList[i];
                item.Begin();
            }
        }
    }

    private void Onfinal()
    {
        finalCount++;
        if (finalCount == realCount)
        {
            // The delayed callback tests this != null because a destroyed Unity object compares
            // equal to null, so a window already gone is not popped again.
            Singleton<TimeDataMgr>.Instance.DelayedExecute(delayCloseTime, ()=>
            {
                if(this != null)
                {
                    Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
                }
            });
        }
    }

    Vector2 CalcTargetPos(int i)
    {
        return new Vector2();
    }

    public override void OnPreClose()
    {
        // BagRewardItemMediator listens for "PreClose" on this window and, when it fires,
        // unsubscribes and clears its View.
        Broadcast(PreClose);
    }

    #region test
    void Clear()
    {
        Transform rootTr = Trans[root].transform;
        // Walks the children backwards so that destroying one does not shift the indexes still to
        // visit; the loop stops before child 0.
        for (int i = rootTr.childCount - 1; i > 0; i--)
        {
            DestroyImmediate(rootTr.GetChild(i).gameObject);
        }
    }

    [ContextMenu("test")]
    public void Test()
    {
        Clear();
        HandleProp(RandomRewards(testCount));
    }

    static List<ItemsField> RandomRewards(int n)
    {
        List<ItemsField> list = new List<ItemsField>();
        List<ItemPB> table = TableDataMgr.GetTable<ItemTable>().GetAllData();
        int max = table.Count;
        List<int> temp = new List<int>();
        // Draws distinct row indexes: a repeat undoes the increment with i--, so the loop keeps
        // drawing until it has found n different indexes.
        for (int i = 0; i < n; i++)
        {
            int index = UnityEngine.Random.Range(0, max);
            if (!temp.Contains(index))
            {
                temp.Add(index);
            }
            else
            {
                i--;
            }
        }

        for (int i = 0; i < temp.Count; i++)
        {
            int index = temp[i];
            ItemsField p = new ItemsField();
            p.item_id = table[index].ID;
            // The count is the row index times 10, so row 7 gives 70 and row 0 gives 0.
            p.count = index * 10;
            list.Add(p);
        }
        return list;
    }
    #endregion
}
