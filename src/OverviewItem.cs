/*
 * Builds one overview section: a name label above a grid of queue rows. Each Init*Queue method
 * reads its own type of overview table row, loads queue item prefabs from the UI pool, attaches
 * them under the grid, fills each one through the matching OverviewQueueItem initializer, and then
 * repositions the grid. March rows are also kept in a list, so UpdateMarchQueueItem can refill
 * them in place after InitMarchQueue. ReleaseToPool returns the grid's children to the pool.
 */
using System.Collections.Generic;
using SoltaTo;
using SoltaTo.Map;
using SoltaTo.PB.Table;

class OverviewItem : UIBase
{
    /// <summary>
    /// Child paths are relative to this item's transform; OnInit registers them with Trans before
    /// any lookup.
    /// </summary>
    private const string nameLabel = "Top/NameLabel";
    private const string grid = "Grid";

    /// <summary>
    /// References to the march rows created by InitMarchQueue, indexed by slot, so later updates
    /// reuse the same objects.
    /// </summary>
    private List<OverviewQueueItem> marchQueueList = new List<OverviewQueueItem>();

    protected override void OnInit()
    {
        Trans.Init(new string[] { nameLabel, grid });
    }

    public void InitItem(int id)
    {
        // Reads from the data manager's dictionary, so the mediator's InitTableData call has to
        // come first.
        OverviewPB data = Singleton<OverviewDataMgr>.Instance.GetOverviewDataByID(id);
        Trans[nameLabel].text = UIUtil.XLAT(data.NameKey);
    }

    public void InitWorkerQueue()
    {
        // The list holds building SIDs; each one resolves to a city entity that the row uses for
        // its build timer.
        List<int> list = Singleton<WorkerDataMgr>.Instance.GetWorkerList(WorkerShowType.Development);
        if (list != null && list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                CityEntity entity = CityMgr.GetEntityBySID(list[i]);
                UnityEngine.GameObject obj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Overview/OverviewQueueItem", ResourceMgr.PoolType.ui, LoadType.Resources);
                ComUtil.AttachIdentity(Trans[grid].transform, obj.transform);
                // The entity may be null; InitWorkerQueueItem then leaves the row without a timer
                // or name.
                obj.GetComponent<OverviewQueueItem>().InitWorkerQueueItem(entity);
            }
        }
        Trans[grid].grid.Reposition();
    }

    public void InitTroopQueue()
    {
        // Type 2 rows each name a building through Parameter, which is cast to BuildType. Rows
        // whose building doesn't exist, or has no view object, get no item.
        List<OverviewPB> list = TableDataMgr.GetTable<OverviewTable>().GetOverviewDataByType(2);
        for (int i = 0; i < list.Count; i++)
        {
            CityEntity entity = CityMgr.GetEntitySingle((BuildType)(list[i].Parameter));
            if (entity != null && entity.EntityVO != null)
            {
                UnityEngine.GameObject obj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Overview/OverviewQueueItem", ResourceMgr.PoolType.ui, LoadType.Resources);
                ComUtil.AttachIdentity(Trans[grid].transform, obj.transform);
                obj.GetComponent<OverviewQueueItem>().InitTroopQueueItem(entity, list[i].ID);
            }
        }
        Trans[grid].grid.Reposition();
    }

    public void InitTechQueue()
    {
        List<OverviewPB> list = TableDataMgr.GetTable<OverviewTable>().GetOverviewDataByType(3);
        for (int i = 0; i < list.Count; i++)
        {
            // Every type 3 row is tied to the University building, so when that building is
            // missing, no tech rows appear.
            CityEntity entity = CityMgr.GetEntitySingle(BuildType.University);
            if (entity != null && entity.EntityVO != null)
            {
                UnityEngine.GameObject obj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Overview/OverviewQueueItem", ResourceMgr.PoolType.ui, LoadType.Resources);
                ComUtil.AttachIdentity(Trans[grid].transform, obj.transform);
                obj.GetComponent<OverviewQueueItem>().InitTechQueueItem(entity, list[i].ID);
            }
        }
        Trans[grid].grid.Reposition();
    }

    public void InitMarchQueue()
    {
        // Runs only when exactly one type 4 row exists. Zero or several such rows produce no march
        // slots.
        List<OverviewPB> list = TableDataMgr.GetTable<OverviewTable>().GetOverviewDataByType(4);
        if (list.Count == 1)
        {
            marchQueueList.Clear();
            int value;
            // The hero attribute keyed by the row's Parameter gives the number of slots to create.
            Singleton<ServerDataMgr>.Instance.GetHeroAttrByID(list[0].Parameter, out value);
            List<MapMarchQueueVO> allQueue = Singleton<OverviewDataMgr>.Instance.GetMarchQueueAll();
            // Creates one row per slot. Slot i shows queue i when it exists and an idle row
            // otherwise. For example, value 3 with one active queue gives slot 0 busy and slots 1
            // and 2 with go buttons.
            for (int i = 0; i < value; i++)
            {
                UnityEngine.GameObject obj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Overview/OverviewQueueItem", ResourceMgr.PoolType.ui, LoadType.Resources);
                ComUtil.AttachIdentity(Trans[grid].transform, obj.transform);
                obj.GetComponent<OverviewQueueItem>().InitMarchQueueItem(i, allQueue, list[0]);
                marchQueueList.Add(obj.GetComponent<OverviewQueueItem>());
            }
        }
        Trans[grid].grid.Reposition();
    }

    /// <summary>
    /// Refills the rows from InitMarchQueue instead of loading new ones. It indexes marchQueueList
    /// up to the current slot count, so it depends on that many rows having been created.
    /// </summary>
    public void UpdateMarchQueueItem()
    {
        List<OverviewPB> list = TableDataMgr.GetTable<OverviewTable>().GetOverviewDataByType(4);
        if (list.Count == 1)
        {
            int value;
            Singleton<ServerDataMgr>.Instance.GetHeroAttrByID(list[0].Parameter, out value);
            List<MapMarchQueueVO> allQueue = Singleton<OverviewDataMgr>.Instance.GetMarchQueueAll();
            for (int i = 0; i < value; i++)
            {
                marchQueueList[i].InitMarchQueueItem(i, allQueue, list[0]);
            }
        }
        Trans[grid].grid.Reposition();
    }

    public void InitOnlineGiftQueue()
    {
        // The online gift section is built only when exactly one type 5 row exists.
        List<OverviewPB> list = TableDataMgr.GetTable<OverviewTable>().GetOverviewDataByType(5);
        if (list.Count == 1)
        {
            UnityEngine.GameObject obj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Overview/OverviewQueueItem", ResourceMgr.PoolType.ui, LoadType.Resources);
            ComUtil.AttachIdentity(Trans[grid].transform, obj.transform);
            obj.GetComponent<OverviewQueueItem>().InitOnlineGiftQueueItem(list[0]);
        }
        Trans[grid].grid.Reposition();
    }

    public void InitUnionAffairsQueue()
    {
        List<OverviewPB> list = TableDataMgr.GetTable<OverviewTable>().GetOverviewDataByType(6);
        for (int i = 0; i < list.Count; i++)
        {
            UnityEngine.GameObject obj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Overview/OverviewQueueItem", ResourceMgr.PoolType.ui, LoadType.Resources);
            ComUtil.AttachIdentity(Trans[grid].transform, obj.transform);

            // Row order decides the role: index 0 becomes the donate item and index 1 becomes the
            // union gift item.
            if (i == 0)
            {
                obj.GetComponent<OverviewQueueItem>().InitUnionDonateQueueItem(list[i]);
            }
            else if (i == 1)
            {
                obj.GetComponent<OverviewQueueItem>().InitUnionGiftQueueItem(list[i]);
            }
        }
        Trans[grid].grid.Reposition();
    }

    public void InitWishTreeQueue()
    {
        List<OverviewPB> list = TableDataMgr.GetTable<OverviewTable>().GetOverviewDataByType(7);
        // Like the online gift section, this needs exactly one type 7 row.
        if (list.Count == 1)
        {
            UnityEngine.GameObject obj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Overview/OverviewQueueItem", ResourceMgr.PoolType.ui, LoadType.Resources);
            ComUtil.AttachIdentity(Trans[grid].transform, obj.transform);
            obj.GetComponent<OverviewQueueItem>().InitWishTreeQueueItem(list[0]);
        }
        Trans[grid].grid.Reposition();
    }


    public void ReleaseToPool()
    {
        // Hands the grid's child rows back to the UI pool; marchQueueList is not cleared here.
        UIUtil.ReleaseUIObj(Trans[grid].transform);
    }
}
