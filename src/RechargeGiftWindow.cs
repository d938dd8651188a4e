/*
 * Full-screen window that builds the recharge list as pooled prefabs inside one scroll view table:
 * gift entries from RechargeGiftDataCenter first, then gold entries from RechargeRewardTable.
 * RechargeGiftMediator calls ReleaseToPool before InitWindow so each rebuild starts from an empty
 * table.
 */
using SoltaTo.PB.Table;
using System.Collections.Generic;
using UnityEngine;

internal class RechargeGiftWindow : UIFullScreen
{
    // Fields
    const string uitable = "ScrollView/uitable";
    const string scrollview = "ScrollView";
    const string closeBtn = "Top/CloseButton";
    const string backButton = "Top/BackButton";
    const string nameLabel = "Top/NameLabel";
 

    protected override void OnInit()
    {
        Trans.Init(uitable,scrollview,closeBtn);
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[backButton].onClick = OnBackBtnClick;
    }

    public void InitWindow()
    {
        SetTitleName(nameLabel, "Recharge");
        // Creates one ItemGlodGift prefab per data center entry in index order, followed by one
        // ItemGold prefab per RechargeRewardTable row.
        int dataCount = Singleton<RechargeGiftDataCenter>.Instance.GetDataCount();
        for (int i = 0; i < dataCount; i++)
        {
            GameObject prefab = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/RechargeGift/ItemGlodGift", ResourceMgr.PoolType.ui, LoadType.Resources);
            ComUtil.AttachIdentity(Trans[uitable].transform, prefab.transform);
            // Giving each item the scroll view lets a drag that starts on the item scroll the
            // list.
            prefab.GetComponent<UIDragScrollView>().scrollView = Trans[scrollview].scrollView;
            RechargeGiftItemData itemData = Singleton<RechargeGiftDataCenter>.Instance.GetItemDataByIndex(i);
            prefab.GetComponent<RechargeGiftItem>().InitItem(itemData);

        }
        List<RechargeRewardPB> allData = TableDataMgr.GetTable<RechargeRewardTable>().GetAllData();
        for (int i = 0; i < allData.Count; i++)
        {
            GameObject prefab = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/RechargeGift/ItemGold", ResourceMgr.PoolType.ui, LoadType.Resources);
            ComUtil.AttachIdentity(Trans[uitable].transform, prefab.transform);

            prefab.GetComponent<UIDragScrollView>().scrollView = Trans[scrollview].scrollView;
            prefab.GetComponent<GoldItem>().InitItem(allData[i]);
        }
        // Repositioning once, after all children are attached, lays out the whole list in one
        // pass.
        Trans[uitable].table.Reposition();

    }

    public override void OnPreClose()
    {
        ReleaseToPool();
        // Items go back to the pool before PreClose reaches RechargeGiftMediator, which then drops
        // its View.
        Broadcast(PreClose);
    }

    public void ReleaseToPool()
    {
        UIUtil.ReleaseUIObj(Trans[uitable].transform, false);
    }
}
