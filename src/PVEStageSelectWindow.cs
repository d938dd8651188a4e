/*
 * Fills the full-screen PVE stage select window with the player's level, experience, remaining
 * free attempts and head icon. It then rebuilds one pooled section item per entry of the stage
 * data manager's section list. Section items are kept in ObjList so they can be returned to the
 * pool both before a rebuild and when the window closes.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Table;

public class PVEStageSelectWindow : UIFullScreen
{
    const string closeButton = "Top/CloseButton";
    const string backButton = "Top/BackButton";
    const string nameLabel = "Top/NameLabel";

    const string lvLabel = "Middle/LvLabel";
    const string lvProgress = "Middle/LvProgress";
    const string lvProgressLabel = "Middle/LvProgress/ProgressLabel";
    const string remainNumLabel = "Middle/RemainNumLabel";
    const string remainNumProgress = "Middle/RemainNumProgress";
    const string remainNumProgressLabel = "Middle/RemainNumProgress/ProgressLabel";
    const string sectionScrollview = "ScrollView";
    const string sectionGrid = "ScrollView/Grid";
    const string headIconSpr = "Middle/HeadIconBG/HeadIcon";

    /// <summary>
    /// Section items currently in the grid; ReleaseToPool empties it.
    /// </summary>
    List<GameObject> ObjList = new List<GameObject>();

    protected override void OnInit()
    {
        Trans.Init(new[] {closeButton, backButton, nameLabel,
        lvLabel,lvProgress,lvProgressLabel,remainNumLabel,remainNumProgress,remainNumProgressLabel,sectionScrollview,
        sectionGrid});

        Trans[closeButton].onClick = OnCloseBtnClick;
        Trans[backButton].onClick = OnBackBtnClick;

        SetTitleName(nameLabel, "PVE Select");

    }

    public void InitWindow()
    {
        Trans[lvLabel].text = "Lv." + Singleton<UserDataMgr>.Instance.Level;
        Trans[lvProgress].progressBarValue = (float)Singleton<UserDataMgr>.Instance.Exp / Singleton<UserDataMgr>.Instance.ExpMax;
        // Integer division truncates the percent: Exp 37 and ExpMax 150 give 3700 / 150 = 24,
        // shown as "24%".
        Trans[lvProgressLabel].text = Singleton<UserDataMgr>.Instance.Exp * 100 / Singleton<UserDataMgr>.Instance.ExpMax + "%";
        Trans[remainNumLabel].text = UIUtil.XLAT("PVE_Txt12");

        ArgsPB data = TableDataMgr.GetTable<ArgsTable>().GetDataByName("pve_free_num");

        // Without the free-attempt config row, or below without the head icon row, the method
        // returns before any section item is built.
        if (data == null)
            return;

        Trans[remainNumProgressLabel].text = SingletonMB<PVEStageDataMgr>.Instance.RemainNum + "/" + data.Value;

        PlayerImagePB playerImagePB = TableDataMgr.GetTable<PlayerImageTable>().GetData(Singleton<UserDataMgr>.Instance.IconID);

        if (playerImagePB == null)
            return;

        Trans[headIconSpr].spriteName = playerImagePB.Icon;

        // Old items are released first so that calling InitWindow again does not stack a second
        // set in the grid.
        ReleaseToPool();

        // Sections are numbered from 1, so with three sections the items receive 1, 2 and 3.
        for (int i = 1; i <= SingletonMB<PVEStageDataMgr>.Instance.sectionNum.Count; i++)
        {

            var item = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/PVEStage/PVESectionItem",
                ResourceMgr.PoolType.ui, LoadType.Resources);

            ComUtil.AttachIdentity(Trans[sectionGrid].transform, item.transform);

            item.GetComponent<UIDragScrollView>().scrollView = Trans[sectionScrollview].scrollView;
            item.GetComponent<PVEStageItem>().InitWindow(i, Trans[sectionScrollview].scrollView);

            ObjList.Add(item);
        }

        // Grid layout and scroll position are reset once, after all items are attached.
        Trans[sectionGrid].grid.Reposition();
        Trans[sectionScrollview].scrollView.ResetPosition();
    }

    public override void OnPreClose()
    {
        // Items go back to the pool before PreClose is broadcast to the mediator.
        ReleaseToPool();
        Broadcast(PreClose);
    }

    public void ReleaseToPool()
    {
        for (int i = 0; i < ObjList.Count; i++)
        {
            ObjList[i].GetComponent<PVEStageItem>().ReleaseToPool();
        }
        ObjList.Clear();

        UIUtil.ReleaseUIObj(Trans[sectionGrid].transform);
    }
}
