/*
 * Draws one section card in the PVE section list. InitWindow takes a section ID and loads that
 * section's stage records. It shows the earned stars against three per stage, then decides the
 * lock state and progress text and picks a current mission. It fills the reward grid with pooled
 * PVERewardItem objects built from that mission's last reward row. InitWindow never clears the
 * grid, so ReleaseToPool must run between fills or the rewards pile up. The enter button stores
 * SectionID in PVEStageDataMgr and then sends "GoToPVEStage".
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo;
using SoltaTo.PB.Table;

internal class PVEStageItem : UIBase
{
    private const string nameLabel = "Top/NameLabel";
    private const string starNumLabel = "Top/StarNumSpr/StarNumLabel";
    private const string curProgressLabel = "CurProgressLabel";
    private const string curProgress = "CurProgressLabel/Label";
    private const string rewardLabel = "RewardContainer/RewardLabel";
    private const string scrollview = "RewardContainer/ScrollView";
    private const string grid = "RewardContainer/ScrollView/Grid";
    private const string enterButton = "EnterButton";
    private const string enterLabel = "EnterButton/EnterLabel";
    private const string lockSpr = "LockSpr";

    /// <summary>
    /// Section (group) ID. It is 1-based when used to index sectionNameStr.
    /// </summary>
    public int SectionID;

    protected override void OnInit()
    {
        Trans.Init(new string[] { starNumLabel, curProgressLabel, nameLabel, rewardLabel, scrollview, grid, enterButton, enterLabel });
        Trans[enterButton].onClick = OnEnterButtonClick;
    }

    public void InitWindow(int id,UIScrollView selectScrollview)
    {
        SectionID = id;

        List<PveStagePB> datas = TableDataMgr.GetTable<PveStageTable>().GetSectionDataByGroupID(SectionID);
        // A null list shows nothing. The code below also needs at least one record, because it
        // reads datas[0].
        if (datas == null) { return; }

        int currMissionID = datas[0].ID;

        int starNum = SingletonMB<PVEStageDataMgr>.Instance.GetSectionStarNum(SectionID);
        int stageCount = SingletonMB<PVEStageDataMgr>.Instance.GetSectionStageNum(SectionID);
        // Each stage can give three stars, so 8 stages show "x/24".
        int totalStar = 3 * stageCount;
        Trans[starNumLabel].text = starNum + "/" + totalStar;
        // The names array is 0-based, so section 1 reads element 0.
        Trans[nameLabel].text = SingletonMB<PVEStageDataMgr>.Instance.sectionNameStr[SectionID - 1];

        Trans[curProgressLabel].text = UIUtil.XLAT("PVE_Txt10");
        Trans[curProgressLabel].label.color = Color.white;
        Trans[enterLabel].text = UIUtil.XLAT("Button113");
        Trans[rewardLabel].text = UIUtil.XLAT("PVE_Desc01");

        //判断关卡解锁
        int progressStarNum = SingletonMB<PVEStageDataMgr>.Instance.GetMissionStarData(datas[datas.Count - 1].ID);

        // The section whose first stage has ID 1 is the opening section and is never locked.
        if (datas[0].ID == 1)
        {
            //第一关

            Trans[lockSpr].gameObject.SetActive(false);
            Trans[curProgress].gameObject.SetActive(true);
            
            // An unfinished section shows curStageID as its progress and picks the record at
            // curStageID-1. For example, curStageID 4 picks datas[3], so curStageID must lie
            // between 1 and datas.Count. A finished section shows the stage count and picks the
            // last record.
            if (progressStarNum == 0)
            {
                Trans[curProgress].text = SectionID + " - " + SingletonMB<PVEStageDataMgr>.Instance.curStageID;
                currMissionID = datas[SingletonMB<PVEStageDataMgr>.Instance.curStageID- 1].ID;
            }else
            {
                Trans[curProgress].text = SectionID + " - " + stageCount;
                currMissionID = datas[datas.Count - 1].ID;
            }

            UIUtil.SetButtonGray(Trans[enterButton], false);
        }
        else
        {
            //不是第一关
            int lastStageLV = SingletonMB<PVEStageDataMgr>.Instance.GetMissionStarData(datas[0].ID - 1);
            // The section stays locked while the stage just before its first stage has zero stars.
            // In that case the lock sprite shows, the progress text turns red and is hidden, the
            // button is greyed, and the first stage becomes the current mission.
            if (lastStageLV == 0)
            {
                Trans[lockSpr].gameObject.SetActive(true);
                Trans[curProgressLabel].text = UIUtil.XLAT("PVE_Txt11");
                Trans[curProgressLabel].label.color = ConstColor.LightRed;
                Trans[curProgress].gameObject.SetActive(false);
                currMissionID = datas[0].ID;

                UIUtil.SetButtonGray(Trans[enterButton], true);
            }
            else
            {
                Trans[curProgress].gameObject.SetActive(true);
                if (progressStarNum == 0)
                {
                    Trans[curProgress].text = SectionID + " - " + SingletonMB<PVEStageDataMgr>.Instance.curStageID;
                    currMissionID = datas[SingletonMB<PVEStageDataMgr>.Instance.curStageID - 1].ID;
                }
                else
                {
                    Trans[curProgress].text = SectionID + " - " + stageCount;
                    currMissionID = datas[datas.Count - 1].ID;
                }
                Trans[lockSpr].gameObject.SetActive(false);
                UIUtil.SetButtonGray(Trans[enterButton], false);
            }
        }

        //根据关卡获得关卡奖励
        List<PveStageRewardPB> rewardData = TableDataMgr.GetTable<PveStageRewardTable>().GetDataBySectionID(currMissionID);
        if (rewardData == null) { return; }
 
        // The last reward row of the current mission is split into "id,num" parts, and only the id
        // is used here.
        string[] rewardArray = rewardData[rewardData.Count-1].Reward.Split('|');
        for (int j = 0; j < rewardArray.Length; j++)
        {
            string[] idAndNum = rewardArray[j].Split(',');
            GameObject go = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/PVEStage/PVERewardItem", ResourceMgr.PoolType.ui, LoadType.Resources);
            ComUtil.AttachIdentity(Trans[grid].transform, go.transform);
            // The prefab's own drag component drives this card's reward scroll view. The added
            // second one drives the outer selectScrollview, so one drag on a reward moves both
            // lists.
            go.GetComponent<UIDragScrollView>().scrollView = Trans[scrollview].scrollView;
            go.AddComponent<UIDragScrollView>().scrollView = selectScrollview;

            var data = TableDataMgr.GetTable<ItemTable>().GetData(int.Parse(idAndNum[0]));
            // An unknown item ID leaves the whole method. The object already attached stays in the
            // grid, and the reposition below is skipped.
            if (data == null) { return; }
            go.transform.GetComponent<PVERewardItem>().InitItem(data);
        }
        // Reposition runs only after all children are attached, and then the scroll view is reset
        // to its start.
        Trans[grid].grid.Reposition();
        Trans[scrollview].scrollView.ResetPosition();
    }

    private void OnEnterButtonClick()
    {
        // SectionID is stored before the notification, so it is already set when that notification
        // is handled.
        SingletonMB<PVEStageDataMgr>.Instance.CurSectionID = SectionID;
        AppFacade.Instance.SendNotification("GoToPVEStage");
    }

    public void ReleaseToPool()
    {
        UIUtil.ReleaseUIObj(Trans[grid].transform);
    }
}
