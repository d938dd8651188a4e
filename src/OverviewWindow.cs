/*
 * Popup that lists overview entries in a scrolling table. OnInit binds child paths and the open
 * button. InitWindow reads the Home rows from the overview table and creates one pooled
 * OverviewItem per row, chosen by the row's index. Index 0 is the worker queue, then troop, tech,
 * march, online gift, union affairs and wish tree; indices past 6 create nothing. The march item
 * is also kept so that UpdateMarchQueueData can refresh it. Before closing, each item is released
 * and then the table's children go back to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

internal class OverviewWindow : UIPopup
{
    /// <summary>
    /// Paths of children under the window root, used as keys into Trans.
    /// </summary>
    private const string titleNameLabel = "TitleBG/TitleNameLabel";
    private const string scrollview = "ScrollView";
    private const string uitable = "ScrollView/Table";
    private const string openButton = "OpenButton";
    private const string openButtonLabel = "OpenButton/Label";


    /// <summary>
    /// Set only by case 3 of InitWindow. It stays null until a list with at least four rows has
    /// been built, and UpdateMarchQueueData relies on it.
    /// </summary>
    private OverviewItem marchItem;
    /// <summary>
    /// Every item created by InitWindow, walked by ReleaseToPool so that each item can release its
    /// own contents.
    /// </summary>
    private List<GameObject> objList = new List<GameObject>();

    protected override void OnInit()
    {
        Trans.Init(titleNameLabel, scrollview, uitable);
        Trans[titleNameLabel].text = UIUtil.XLAT("Overview", true);
        Trans[openButton].onClick = OnOpenButtonClick;
    }

    public void InitWindow()
    {
        // Only the count of this list is used: an item's position, not the row's data, picks its
        // queue kind. A three-row list builds worker, troop and tech items.
        List<SoltaTo.PB.Table.OverviewPB> overviewList = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.OverviewTable>().GetOverviewDataByType(SoltaTo.PB.Table.OverviewTable.OverviewStateType.Home);
        for (int i = 0; i < overviewList.Count; i++)
        {
            switch (i)
            {
                case 0:
                    GameObject workerObj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Overview/OverviewItem", ResourceMgr.PoolType.ui, LoadType.Resources);
                    ComUtil.AttachIdentity(Trans[uitable].transform, workerObj.transform);
                    OverviewItem workerItem = workerObj.GetComponent<OverviewItem>();
                    workerItem.InitItem(SoltaTo.PB.Proto.Worker_Queue.WORKER);
                    workerItem.InitWorkerQueue();
                    objList.Add(workerObj);
                    break;

                case 1:
                    GameObject troopObj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Overview/OverviewItem", ResourceMgr.PoolType.ui, LoadType.Resources);
                    ComUtil.AttachIdentity(Trans[uitable].transform, troopObj.transform);
                    OverviewItem troopItem = troopObj.GetComponent<OverviewItem>();
                    troopItem.InitItem(SoltaTo.PB.Proto.Worker_Queue.TROOP);
                    troopItem.InitTroopQueue();
                    objList.Add(troopObj);
                    break;
                case 2:
                    GameObject techObj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Overview/OverviewItem", ResourceMgr.PoolType.ui, LoadType.Resources);
                    ComUtil.AttachIdentity(Trans[uitable].transform, techObj.transform);
                    OverviewItem techItem = techObj.GetComponent<OverviewItem>();
                    techItem.InitItem(SoltaTo.PB.Proto.Worker_Queue.TECH);
                    techItem.InitTechQueue();
                    objList.Add(techObj);
                    break;
                case 3:
                    GameObject marchObj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Overview/OverviewItem", ResourceMgr.PoolType.ui, LoadType.Resources);
                    ComUtil.AttachIdentity(Trans[uitable].transform, marchObj.transform);
                    // This local shadows the field of the same name, so the field is set
                    // explicitly through this below.
                    OverviewItem marchItem = marchObj.GetComponent<OverviewItem>();
                    marchItem.InitItem(SoltaTo.PB.Proto.Worker_Queue.MARCH);
                    marchItem.InitMarchQueue();
                    this.marchItem = marchItem;
                    objList.Add(marchObj);
                    break;
                case 4:
                    GameObject onlinegiftObj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Overview/OverviewItem", ResourceMgr.PoolType.ui, LoadType.Resources);
                    ComUtil.AttachIdentity(Trans[uitable].transform, onlinegiftObj.transform);
                    OverviewItem onlinegiftItem = onlinegiftObj.GetComponent<OverviewItem>();
                    onlinegiftItem.InitItem(SoltaTo.PB.Proto.Worker_Queue.ONLINEGIFT);
                    onlinegiftItem.InitOnlineGiftQueue();
                    objList.Add(onlinegiftObj);
                    break;
                case 5:
                    GameObject affairsObj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Overview/OverviewItem", ResourceMgr.PoolType.ui, LoadType.Resources);
                    ComUtil.AttachIdentity(Trans[uitable].transform, affairsObj.transform);
                    OverviewItem affairsItem = affairsObj.GetComponent<OverviewItem>();
                    affairsItem.InitItem(SoltaTo.PB.Proto.Worker_Queue.UNION_AFFAIRS);
                    affairsItem.InitUnionAffairsQueue();
                    objList.Add(affairsObj);
                    break;
                case 6:
                    GameObject treeObj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Overview/OverviewItem", ResourceMgr.PoolType.ui, LoadType.Resources);
                    ComUtil.AttachIdentity(Trans[uitable].transform, treeObj.transform);
                    OverviewItem treeItem = treeObj.GetComponent<OverviewItem>();
                    treeItem.InitItem(SoltaTo.PB.Proto.Worker_Queue.WISH_TREE);
                    treeItem.InitWishTreeQueue();
                    objList.Add(treeObj);
                    break;
            }
        }
        // Runs once after every item is attached, so the table lays out the full list and the
        // scroll view starts from its reset position.
        Reposition();
    }

    public void UpdateMarchQueueData()
    {
        // Requires InitWindow to have created the march item; with fewer than four rows marchItem
        // is null and this call throws.
        marchItem.UpdateMarchQueueItem();
    }

    public void OnOpenButtonClick()
    {
        Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
    }

    public void Reposition()
    {
        // The table is laid out before the scroll view resets, so the reset works from the new
        // content size.
        Trans[uitable].table.Reposition();
        Trans[scrollview].scrollView.ResetPosition();
    }

    public override void OnPreClose()
    {
        // Items are returned to the pool before PreClose is broadcast.
        ReleaseToPool();
        Broadcast(PreClose);
    }

    public void ReleaseToPool()
    {
        for (int i = 0; i < objList.Count; i++)
        {
            // Each item releases its own pooled content first; ReleaseUIObj then handles the
            // table's children.
            OverviewItem item = objList[i].GetComponent<OverviewItem>();
            item.ReleaseToPool();
        }
        UIUtil.ReleaseUIObj(Trans[uitable].transform);
    }
}
