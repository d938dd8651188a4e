/*
 * Reward summary popup. RefreshView loads one pooled BagRewardGridItem per reward into the grid
 * and repositions it. The ensure button pops the window, and closing returns the grid's rows to
 * the pool before broadcasting PreClose.
 */
using UnityEngine;
using System.Collections.Generic;
using SoltaTo.PB.Proto;

public class BagRewardItemWindow : UIPopup, IPoolRelease
{
    public const string titleLab = "titleLab";
    public const string ensureBtn = "ensureBtn";
    public const string scrollview = "scrollView";
    public const string grid = "scrollView/grid";

    // Use this for initialization
    protected override void OnInit()
    {
        Trans.Init(titleLab, ensureBtn, grid);
        InitEvent();
    }

    void Start()
    {
        Trans[titleLab].text = UIUtil.XLAT("CongratsGain");
        Trans[ensureBtn].text = UIUtil.XLAT("Receive");
    }

    private void InitEvent()
    {
        Trans[ensureBtn].onClick = () =>
        {
            Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
        };
    }

    public override void OnPreClose()
    {
        // Rows are handed back to the pool on close, before PreClose is broadcast.
        ReleaseToPool();
        Broadcast(PreClose);
    }

    //回收对象
    public void ReleaseToPool()
    {
        Transform gridTransform = Trans[grid].transform;
        UIUtil.ReleaseUIObj(gridTransform);
    }

    public void RefreshView(List<ItemsField> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            // Loads one pooled instance per reward, attached under the grid and activated before
            // Draw; a row without the component is still placed but left undrawn.
            GameObject gObj = Singleton<ResourceMgr>.Instance.LoadObject(BagRewardGridItem.PrefabPath, ResourceMgr.PoolType.ui, LoadType.Resources);
            ComUtil.AttachIdentity(Trans[grid].transform, gObj.transform);
            gObj.SetActive(true);
            BagRewardGridItem comp = gObj.GetComponent<BagRewardGridItem>();
            if (comp != null)
            {
                comp.Draw(list[i]);
            }
        }
        // Repositioning runs once after all rows are added; with an empty list it is the only work
        // done.
        Trans[grid].grid.Reposition();
        Trans[scrollview].grid.Reposition();
    }

}
