/*
 * A popup showing the details of one PVE stage. InitWindow records the stage ID in PVEStageDataMgr
 * and loads the stage record. It then shows the soldier type icon and name, builds the drop grids
 * from the stage's reward rows, fills the scouting soldier list, tints the title stars by earned
 * stars, and shows energy against cost. The fight button checks energy and marching state before
 * storing fightStageID and broadcasting ButtonFight to the mediator. OnPreClose returns every
 * pooled drop and soldier object before broadcasting PreClose, so the mediator unsubscribes only
 * after cleanup.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;
using System;

namespace SoltaTo.PVEStage
{
    public class PVEStageDetailWindow : UIPopup
    {
        /// <summary>
        /// The shown stage's ID, copied into fightStageID when fighting.
        /// </summary>
        private int ID;

        private const string NameLabel = "Spritebg/Title/NameLabel";
        private const string Star = "Spritebg/Star";
        private const string TypeTex = "Spritebg/SpriteMissionInfo/TypeTex";
        private const string TextureBlur = "TextureBlur";
        
        private const string DropScrollView1 = "Spritebg/SpriteDropInfo/SpriteDropStar1/DropScrollView";//	掉落ScrollView
        private const string DropGrid1 = "Spritebg/SpriteDropInfo/SpriteDropStar1/DropScrollView/Grid";//掉落Grid
        private const string DropScrollView2 = "Spritebg/SpriteDropInfo/SpriteDropStar2/DropScrollView";//	掉落ScrollView
        private const string DropGrid2 = "Spritebg/SpriteDropInfo/SpriteDropStar2/DropScrollView/Grid";//掉落Grid
        private const string DropScrollView3 = "Spritebg/SpriteDropInfo/SpriteDropStar3/DropScrollView";//	掉落ScrollView
        private const string DropGrid3 = "Spritebg/SpriteDropInfo/SpriteDropStar3/DropScrollView/Grid";//掉落Grid
        private const string SpyScrollView = "Spritebg/SpriteSpyInfo/SpyScrollView";//下部ScrollView
        private const string SpyGrid = "Spritebg/SpriteSpyInfo/SpyScrollView/Grid";//兵种grid

        /// <summary>
        /// This is public because the mediator subscribes with the same string as the broadcast
        /// event name.
        /// </summary>
        public const string ButtonFight = "Spritebg/ButtonFight";//出兵按钮
        public const string ButtonAdd = "Spritebg/ButtonFight/ButtonAdd";//出兵按钮
        private const string LabelLeftNum = "Spritebg/ButtonFight/LabelLeftNum";//出兵说明
        private const string LeftNum = "Spritebg/ButtonFight/LeftNum";//体力
        private const string LabelType = "Spritebg/SpriteMissionInfo/LabelType";//类型

        private const string LabelConditionStar1 = "Spritebg/SpriteMissionInfo/SpriteConditionStarBg1/LabelConditionStar1";//描述星级条件
        private const string LabelConditionStar2 = "Spritebg/SpriteMissionInfo/SpriteConditionStarBg2/LabelConditionStar1";//描述星级条件
        private const string LabelConditionStar3 = "Spritebg/SpriteMissionInfo/SpriteConditionStarBg3/LabelConditionStar1";//描述星级条件
        private const string LabelCurrentDrop = "Spritebg/SpriteDropInfo/LabelCurrentDrop";//获得
        private const string LabelSpyInfo = "Spritebg/SpriteSpyInfo/LabelSpyInfo";//侦查信息
        private const string LabelSpyDesc = "Spritebg/SpriteSpyInfo/LabelSpyInfo/DescLabel";//侦查信息
        private const string LabelSpyLevel = "Spritebg/SpriteSpyInfo/LabelSpyInfo/LevelLabel";//侦查等级
        private const string LabelFight = "Spritebg/ButtonFight/LabelFight";//出兵

        /// <summary>
        /// The stage record loaded by InitWindow. Its UseEnergy is the fight cost read by
        /// UpdateLabelLeftNum and OnFightButtonClick.
        /// </summary>
        PveStagePB missionData  = new PveStagePB();
        /// <summary>
        /// Holds each star sprite's colour as first seen. After a star has been greyed, a later
        /// call can still restore its original colour.
        /// </summary>
        private readonly Dictionary<UIShaderSprite, Color> starPrefabColors = new Dictionary<UIShaderSprite, Color>();
        
        protected override void OnInit()
        {
            Trans.Init(new string[] {
                Star,
                TypeTex,
                DropScrollView1,
                DropScrollView2,
                DropScrollView3,
                DropGrid1,
                DropGrid2,
                DropGrid3,
                SpyScrollView,
                SpyGrid,
                ButtonFight,
                ButtonAdd,
                LabelLeftNum,
                LabelType,
                LabelConditionStar1,
                LabelConditionStar2,
                LabelConditionStar3,
                LabelCurrentDrop,
                LabelSpyInfo,
                LabelFight
            });
            InitEvent();
        }
        
        /// <summary>
        /// Unity calls Start once before the first frame, so these localized labels are set only
        /// once for the life of the object.
        /// </summary>
        private void Start()
        {
            Trans[LabelConditionStar1].text = UIUtil.XLAT("PVE_Desc02");
            Trans[LabelConditionStar2].text = UIUtil.XLAT("PVE_Desc03");
            Trans[LabelConditionStar3].text = UIUtil.XLAT("PVE_Desc04");
            Trans[LabelSpyInfo].text = UIUtil.XLAT("PVE_Desc05");
            Trans[LabelCurrentDrop].text = UIUtil.XLAT("PVE_Desc06");
            Trans[LabelFight].text = UIUtil.XLAT("PVE_Desc07");
        }

        public void InitWindow(int id)
        {
            // The stage ID is published to PVEStageDataMgr before the lookup, even when the record
            // turns out to be missing.
            SingletonMB<PVEStageDataMgr>.Instance.stageID = id;

            ID = id;
            missionData = TableDataMgr.GetTable<PveStageTable>().GetData(id);
            // A missing stage or soldier record stops here, leaving the rest of the panel as it
            // was.
            if(missionData == null) { return; }

            SoldierPB data = TableDataMgr.GetTable<SoldierTable>().GetData(int.Parse(missionData.Mode));
            if(data == null) { return; }
            Trans[TypeTex].spriteName = data.Icon;

            int stageCount = SingletonMB<PVEStageDataMgr>.Instance.GetSectionStageNum(missionData.Group);
            Trans[NameLabel].text = UIUtil.GetBoldBBCodeString(SingletonMB<PVEStageDataMgr>.Instance.GetStageNameByID(id));

            List<PveStageRewardPB> rewardDatas = TableDataMgr.GetTable<PveStageRewardTable>().GetDataBySectionID(id);
            // Each reward row is one star tier: row 0 goes to grid 1 and row 1 to grid 2. Every
            // later row goes to grid 3, so rows past the third are added to the same grid. A row
            // such as "101,5|102,2" gives ids [101,102] and counts [5,2]. Each part needs both
            // fields, or idAndNum[1] throws.
            for(int i = 0; i < rewardDatas.Count; i++)
            {
                string[] rewardArray = rewardDatas[i].Reward.Split('|');
                List<int> itemIds = new List<int>();
                List<int> itemNums = new List<int>();
                for(int j = 0; j < rewardArray.Length; j++)
                {
                    string[] idAndNum = rewardArray[j].Split(',');
                    itemIds.Add(int.Parse(idAndNum[0]));
                    itemNums.Add(int.Parse(idAndNum[1]));
                }
                if (i == 0) { InitDropOneStarItemsShow(itemIds, itemNums,DropGrid1,DropScrollView1); }
                else if (i == 1) { InitDropOneStarItemsShow(itemIds, itemNums, DropGrid2, DropScrollView2); }
                else { InitDropOneStarItemsShow(itemIds, itemNums, DropGrid3, DropScrollView3); }
            }

            InitSoldiersDetailInfo(missionData);

            // 关卡等级，获取过关到了几星
            int star = SingletonMB<PVEStageDataMgr>.Instance.GetMissionStarData(id);

            // 获得的星星
            UpdateTitleStars(star);
            // 剩余挑战次数，这里是体力
            UpdateLabelLeftNum(SingletonMB<PVEStageDataMgr>.Instance.RemainNum);
        }

        private void InitEvent()
        {
            Trans[TextureBlur].onClick = OnClickButtonBack;
            Trans[ButtonFight].onClick = OnFightButtonClick;
            Trans[ButtonAdd].onClick = OnAddButtonClick;
        }

        private void OnClickButtonBack()
        {
            AppFacade.Instance.SendNotification("HidePVEStageDetailWindow");
        }

        public void CloseWindow()
        {
            Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
        }

        /// <summary>
        /// 更改星星显示
        /// </summary>
        public void UpdateTitleStars(int lv)
        {
            // The level is clamped to 0..3, so 5 becomes 3 and -1 becomes 0. The first lv entries
            // are set true, so lv 2 gives [true, true, false].
            lv = Mathf.Clamp(lv, 0, 3);
            bool[] starBools = new bool[3] { false, false, false };
            for (int i = 0; i < lv; i++)
            {
                starBools[i] = true;
            }

            Transform transforms = Trans[Star].transform;
            int len = transforms.childCount;
            // starBools has three entries, so the Star node can have at most three children.
            for (int i = 0; i < len; i++)
            {
                Transform starTra = transforms.GetChild(i);
                UIShaderSprite starSprite = starTra.GetComponent<UIShaderSprite>();
                // The first call caches each star's prefab colour before any tint is applied.
                if (!starPrefabColors.ContainsKey(starSprite)) { starPrefabColors[starSprite] = starSprite.color; }
                Color starColor = starPrefabColors[starSprite];
                // Earned stars return to their cached colour, and the rest turn grey.
                starTra.GetComponent<UIShaderSprite>().color = starBools[i] ? starColor : Color.gray;
            }
        }
        /// <summary>
        /// 获得一个级别下的所有物品
        /// </summary>
        /// <param name="items"></param>
        /// <param name="count"></param>
         public void InitDropOneStarItemsShow(List<int> items, List<int> count, string pathGrid = "Spritebg/SpriteDropInfo/SpriteDropStar1/DropScrollView/Grid", string pathScroll = "Spritebg/SpriteDropInfo/SpriteDropStar1/DropScrollView") 
        {
            var dropGrid = pathGrid;
            var dropScroll = pathScroll;

            for (int i = 0; i < items.Count; i++)
            {
                GameObject go = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/PVEStage/PVEDropItem", ResourceMgr.PoolType.ui, LoadType.Resources);
                ComUtil.AttachIdentity(Trans[pathGrid].transform, go.transform);
                go.GetComponent<UIDragScrollView>().scrollView = Trans[dropScroll].scrollView;

                // count must be at least as long as items, because it is read at the same index.
                go.GetComponent<PVEDropRewardItem>().InitItem(items[i], count[i]);
            }
            Trans[dropGrid].grid.Reposition();
            Trans[dropScroll].scrollView.ResetPosition();
        }

        public void InitSoldiersDetailInfo(PveStagePB data)
        {
            string[] monsterArray = data.Monster.Split('|');

            // The enemy counts are shown only when the watchtower level reaches the stage's
            // recommended level.
            bool ifShow = IsShowMonsterInfo(data.RecLevel);

            //标注关卡推荐侦查等级
            if (ifShow) { Trans[LabelSpyDesc].activeSelf = false; } else { Trans[LabelSpyDesc].activeSelf = true; Trans[LabelSpyDesc].text = string.Format(UIUtil.XLAT("BattleRec"), data.RecLevel); }

            for (int i = 0; i < monsterArray.Length; i++)
            {
                string[] idAndNum = monsterArray[i].Split(',');
                // A part without a count, or with an unknown soldier, ends the method. The
                // remaining entries and the reposition are skipped.
                if(idAndNum.Length < 2) { return; }
                SoldierPB soldierData = TableDataMgr.GetTable<SoldierTable>().GetData(int.Parse(idAndNum[0]));
                if(soldierData == null) { return; }

                GameObject go = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/PVEStage/SpySoldierItem", ResourceMgr.PoolType.ui, LoadType.Resources);
                ComUtil.AttachIdentity(Trans[SpyGrid].transform, go.transform);
                go.GetComponent<UIDragScrollView>().scrollView = Trans[SpyScrollView].scrollView;
                // The count is passed as the raw string, which the row either shows or replaces
                // with "?".
                go.GetComponent<PVESpySoldierItem>().InitItem(soldierData, idAndNum[1],ifShow);
            }
            Trans[SpyGrid].grid.Reposition();
            Trans[SpyScrollView].scrollView.ResetPosition();
        }

        /// <summary>
        /// 判断瞭望塔等级是否足以显示敌军信息
        /// </summary>
        /// <param name="level"></param>
        private bool IsShowMonsterInfo(int level)
        {
            // Returns true when the watchtower's level is at least the given level. With tower
            // level 5 and RecLevel 6, it returns false. A missing building or level row logs an
            // error and returns false.
            BuildInfo buildInfo = Singleton<ServerDataMgr>.Instance.GetBuildInfoByBuildType(BuildType.WatchTower);
            if (buildInfo == null)
            {
                Debuger.LogError("ServerDataMgr.Instance.GetBuildInfoByBuildType not get");
                return false;
            }

            // The building's config_id is the key into BuildLvTable.
            BuildLvPB buildInfoTemp = TableDataMgr.GetTable<BuildLvTable>().GetData(buildInfo.config_id);
            if (buildInfoTemp == null) 
            {
                Debuger.LogError("buildLVPB not find---------" + buildInfo.config_id);
                return false; 
            }
            if (buildInfoTemp.lv < level) { return false; }
            return true;
        }

        public void UpdateLabelLeftNum(int leftNum)
        {
            Trans[LabelLeftNum].text = UIUtil.XLAT("PVE_Txt02");
            // With 8 energy and a cost of 10, the label shows "8/10" in red. At 10/10 it is light
            // grey, because an equal amount is enough.
            Trans[LeftNum].text = leftNum + "/" + missionData.UseEnergy;
            //判断出兵体力
            if (missionData.UseEnergy > leftNum) { Trans[LeftNum].label.color = Color.red; } else { Trans[LeftNum].label.color = ConstColor.LightGray; }
        }

        // 出兵按钮点击
        private void OnFightButtonClick()
        {
            //判断出兵体力
            if (SingletonMB<PVEStageDataMgr>.Instance.RemainNum - missionData.UseEnergy < 0)
            {
                string str = UIUtil.XLAT("PVE_Txt03");
                Singleton<UIMgr>.Instance.MsgBox(str, MsgBoxType.MBBT_ONE, string.Empty, string.Empty).OnConfirm(() =>
                {

                });
            } else if (SingletonMB<PVEStageDataMgr>.Instance.isMarching)
            {
                Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("Pve_Warn"), MsgBoxType.MBBT_ONE, string.Empty, string.Empty).OnConfirm(() =>
                {

                });
            }
            else
            {
                // fightStageID is set before the broadcast, so it already holds this stage when
                // the mediator's handler runs.
                SingletonMB<PVEStageDataMgr>.Instance.fightStageID = this.ID;
                Broadcast(ButtonFight);
            }

        }

        private void OnAddButtonClick()
        {
            Broadcast(ButtonAdd);
        }

        public override void OnPreClose()
        {
            // Pooled objects are released before PreClose is broadcast, because the mediator drops
            // this view when it gets PreClose.
            ReleaseAllAward();
            ReleaseSpySoldiersInfo();
            Broadcast(PreClose);
        }

        private void ReleaseAllAward()
        {
            ReleaseAward(DropGrid1);
            ReleaseAward(DropGrid2);
            ReleaseAward(DropGrid3);
        }

        private void ReleaseSpySoldiersInfo()
        {
            UIUtil.ReleaseUIObj(Trans[SpyGrid].transform);
        }

        /// <summary>
        /// Only children carrying a BlockView are released. After each release the loop steps back
        /// one index and checks the same position again, matching a release that takes the child
        /// out of this grid and shifts later children down.
        /// </summary>
        private void ReleaseAward(string gridPath = "Spritebg/SpriteDropInfo/SpriteDropStar1/DropScrollView/Grid")
        {
            Transform ways = Trans[gridPath].transform;

            for (int i = 0; i < ways.childCount; i++)
            {
                BlockView obj = ways.GetChild(i).GetComponent<BlockView>();
                if (obj != null)
                {
                    Singleton<ResourceMgr>.Instance.ReleaseObj(obj.gameObject, ResourceMgr.PoolType.ui);
                    i--;
                }
            }
        }
    }
}
