/*
 * Full-screen window that lists warning rows taken from the resource pool. RefreshView returns all
 * current rows to the pool, switches between the no-info label and the ignore-all button, loads
 * one pooled row per warning into the grid, and lays it out again. On close, the rows go back to
 * the pool before PreClose is broadcast. The ignore button is broadcast for the mediator to
 * handle.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;

public class TowerSpyWindow : UIFullScreen, IPoolRelease
{
    public const string closeBtn = "Top/CloseButton";
    public const string backBtn = "Top/BackButton";
    public const string titleSpr = "Top/NameLabel";

    public const string scrollView = "scrollViewBg/scrollView";

    public const string grid = "scrollViewBg/scrollView/grid";

    public const string noInfoLabel = "noInfoLabel";
    public const string ignoreBtn = "ignore/ignoreBtn";

    protected override void OnInit()
    {
        Trans.Init(closeBtn, backBtn, titleSpr, scrollView, grid, noInfoLabel, ignoreBtn);
        // Starts in the empty state until the first list arrives.
        _SetNode(false);
        InitEvent();
    }

    void InitEvent()
    {
        UITransContainer trans = Trans;
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[backBtn].onClick = OnBackBtnClick;

        trans[ignoreBtn].onClick = OnIgnoreBtnClick;
    }

    public override void OnPreClose()
    {
        // Rows are handed back to the pool before the listeners hear PreClose.
        ReleaseToPool();
        Broadcast(PreClose);
    }

    void Start()
    {
        SetTitleName(titleSpr, "WatchTower");
        Trans[noInfoLabel].text = UIUtil.XLAT("TowerNoInfo", false, true);
        Trans[ignoreBtn].text = UIUtil.XLAT("TowerIgnoreAll", true, true);
    }

    public void RefreshView(List<WarnPlayer> list)
    {
        ReleaseToPool();
        // An empty list shows the no-info label and hides the ignore button; a non-empty list does
        // the reverse.
        _SetNode(list.Count > 0);
        for (int i = 0; i < list.Count; i++)
        {
			GameObject item_spy = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Tower/TowerSpyItem", ResourceMgr.PoolType.ui, LoadType.Resources);
            TowerSpyItem comp = item_spy.GetComponent<TowerSpyItem>();
            ComUtil.AttachIdentity(Trans[grid].transform,item_spy.transform);
            // Uses the default showBtn true, so list rows show the destination coordinate and a
            // see button.
            comp.RefreshView(list[i]);
        }
        Trans[grid].grid.Reposition();
        Trans[scrollView].scrollView.ResetPosition();
    }

    public void ReleaseToPool()
    {
        Transform tf = Trans[grid].transform;
        // Walks the children from last to first, so the indices stay valid if releasing a child
        // removes it from the grid.
        for (int i = tf.childCount - 1; i >=0; i--)
        {
			Singleton<ResourceMgr>.Instance.ReleaseObj(tf.GetChild(i).gameObject,ResourceMgr.PoolType.ui);
        }
    }

    void _SetNode(bool hasInfo)
    {
        Trans[noInfoLabel].activeSelf = !hasInfo;
        Trans[ignoreBtn].activeSelf = hasInfo;
    }

    void OnIgnoreBtnClick()
    {
        Broadcast(ignoreBtn);
    }
}
