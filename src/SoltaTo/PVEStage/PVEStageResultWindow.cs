/*
 * Result popup for a PVE stage battle. InitWindow reads the fought stage from the stage data
 * manager and shows the enemy icon, star rating, rewards, casualty and loss numbers, and a result
 * title and tip. Reward entries are loaded from the UI pool into a grid. Tapping the blurred
 * background sends the hide notification. The fight button checks remaining energy before
 * broadcasting ButtonFight to the mediator.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;

namespace SoltaTo.PVEStage
{
    public class PVEStageResultWindow : UIPopup
    {
        const string Star = "Spritebg/Star";
        const string LabelResultTitle = "Spritebg/Title/NameLabel";
        const string LabelSituation = "Spritebg/SpriteSituationInfo/LabelSituation";
        const string LabelCasualties = "Spritebg/SpriteSituationInfo/LabelCasualties";
        const string LabelLoss = "Spritebg/SpriteSituationInfo/LabelLoss";
        const string CasualtiesNumLabel = "Spritebg/SpriteSituationInfo/CasualtiesNumLabel";
        const string LossNumLabel = "Spritebg/SpriteSituationInfo/LossNumLabel";
        const string LabelReport = "Spritebg/SpriteSituationInfo/LabelReport";
        const string LabelAwardInfo = "Spritebg/SpriteAwardInfo/LabelAwardInfo";
        const string LabelNoneReward = "Spritebg/SpriteAwardInfo/LabelNoneReward";
        const string AwardScrollView = "Spritebg/SpriteAwardInfo/AwardScrollView";
        const string AwardScrollViewGrid = "Spritebg/SpriteAwardInfo/AwardScrollView/Grid";
        public const string ButtonFight = "Spritebg/ButtonFight";
        const string LabelFight = "Spritebg/ButtonFight/LabelFight";
        const string LabelTips = "Spritebg/LabelTips";
        public const string TextureBlur = "TextureBlur";

        const string MonsterSpr = "Spritebg/SpriteSituationInfo/Monster";

        /// <summary>
        /// Table row of the fought stage; OnFightButtonClick reads its energy cost.
        /// </summary>
        PveStagePB missionData = new PveStagePB();

        protected override void OnInit()
        {
            Trans.Init(new[]
            {
                Star, LabelResultTitle, LabelSituation, LabelCasualties, LabelLoss, LabelReport, LabelAwardInfo, LabelNoneReward,
                AwardScrollView, AwardScrollViewGrid, ButtonFight, LabelFight, LabelTips, TextureBlur
            });

            InitEvent();

            // The empty-reward label stays hidden until InitRewardItems finds no items.
            Trans[LabelNoneReward].activeSelf = false;
        }

        void Start()
        {
            Trans[LabelSituation].text = UIUtil.XLAT("PVE_Desc08");
            Trans[LabelAwardInfo].text = UIUtil.XLAT("PVE_Desc09");
        }

        public void InitWindow(PveStageResultVO vo)
        {
            // The stage comes from the data manager's fightStageID, not from the result VO.
            missionData = TableDataMgr.GetTable<PveStageTable>().GetData(SingletonMB<PVEStageDataMgr>.Instance.fightStageID);

            if (missionData == null)
                return;

            // The stage's Mode string is parsed as a soldier id whose icon shows the enemy;
            // int.Parse throws on a non-numeric value.
            SoldierPB soldierPB = TableDataMgr.GetTable<SoldierTable>().GetData(int.Parse(missionData.Mode));

            // Missing stage or soldier rows stop the method before stars, rewards and texts are
            // set.
            if (soldierPB == null)
                return;

            Trans[MonsterSpr].spriteName = soldierPB.Icon;

            Trans[LabelFight].text = UIUtil.XLAT("PVE_Txt13");

            UpdateTitleStars(vo.star);

            InitRewardItems(vo.items);

            UpdateFightSituation(vo.hurt_num, vo.hurt_percent);

            // A won battle with three stars hides the tip; fewer stars show one tip text, and a
            // loss shows another.
            if (vo.result)
            {
                Trans[LabelResultTitle].text = UIUtil.XLAT("PVE_Txt04", true);
                if (vo.star == 3)
                    Trans[LabelTips].gameObject.SetActive(false);
                else
                    UpdateLabTips(UIUtil.XLAT("PVE_Txt06"));
            }
            else
            {
                Trans[LabelResultTitle].text = UIUtil.XLAT("PVE_Txt05", true);
                UpdateLabTips(UIUtil.XLAT("PVE_Txt07"));
            }

        }

        void InitEvent()
        {
            Trans[TextureBlur].onClick = OnClickButtonBack;
            Trans[ButtonFight].onClick = OnFightButtonClick;
            Trans[LabelReport].onClick = OnReportClick;
        }

        public override void OnPreClose()
        {
            ReleaseAward();
            Broadcast(PreClose);
        }

        void ReleaseAward()
        {
            Transform root = Trans[AwardScrollViewGrid].transform;

            for (int i = 0; i < root.childCount; i++)
            {
                BlockView awardItem = root.GetChild(i).GetComponent<BlockView>();
                if (awardItem != null)
                {
                    Singleton<ResourceMgr>.Instance.ReleaseObj(awardItem.gameObject, ResourceMgr.PoolType.ui);
                    // The index steps back after each release because the loop expects the
                    // released object to leave the grid, moving the next child into slot i.
                    // Children without a BlockView are skipped.
                    i--;
                }
            }
        }

        void OnClickButtonBack()
        {
            // Closing goes through the notification so the mediator can update the stage state and
            // broadcast the unlock effect before the window closes.
            AppFacade.Instance.SendNotification("HidePVEStageResultWindow");
        }

        public void CloseWindow()
        {
            Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
        }

        public void UpdateTitleStars(int lv)
        {
            // Stars are clamped to 0..3 and lit from the left: 2 gives lit, lit, unlit, so the
            // third child turns gray.
            lv = Mathf.Clamp(lv, 0, 3);
            bool[] bgArr = new bool[3];
            for (int i = 0; i < lv; i++)
            {
                bgArr[i] = true;
            }
            Transform star = Trans[Star].transform;
            for (int i = 0, cnt = star.childCount; i < cnt; i++)
            {
                Transform starObj = star.GetChild(i);
                UIShaderSprite sprite = starObj.GetComponent<UIShaderSprite>();
                Color color = sprite.color;

                // Lit stars keep their current color; unlit ones become gray.
                sprite.color = bgArr[i] ? color : Color.gray;
            }
        }


        public void InitRewardItems(List<ItemsField> items)
        {
            // An empty list shows the translated "no items" text instead of rewards.
            if (items.Count <= 0)
            {
                Trans[LabelNoneReward].activeSelf = true;
                Trans[LabelNoneReward].text = UIUtil.XLAT("NoItems");
            }
            else
            {
                Trans[LabelNoneReward].activeSelf = false;
            }

            for (int i = 0; i < items.Count; i++)
            {
                // Entries are pooled UI objects, attached with the scroll view set so they can
                // drag it.
                GameObject itemObj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/PVEStage/PVEResultRewardItem",
                    ResourceMgr.PoolType.ui, LoadType.Resources);

                ComUtil.AttachIdentity(Trans[AwardScrollViewGrid].transform, itemObj.transform);
                itemObj.GetComponent<UIDragScrollView>().scrollView = Trans[AwardScrollView].scrollView;

                itemObj.transform.GetComponent<PVEResultRewardItem>().InitItem(items[i]);
            }

            // Layout and scroll position are reset once, after every entry is attached.
            Trans[AwardScrollViewGrid].grid.Reposition();
            Trans[AwardScrollView].scrollView.ResetPosition();
        }

        public void UpdateLabTips(string tips)
        {
            Trans[LabelTips].text = tips;
        }

        public void UpdateFightSituation(int casualties, int loss)
        {
            Trans[LabelCasualties].text = UIUtil.XLAT("PVE_Txt08");
            Trans[LabelLoss].text = UIUtil.XLAT("PVE_Txt09");
            Trans[CasualtiesNumLabel].text = casualties.ToString();
            Trans[LossNumLabel].text = loss.ToString();
        }

        #region 事件回调 -----------------------------------------------------

        void OnFightButtonClick()
        {
            // Energy check: with RemainNum 5 and a cost of 6 the difference is -1, so a message
            // box is shown and its confirm callback does nothing.
            if (SingletonMB<PVEStageDataMgr>.Instance.RemainNum - missionData.UseEnergy < 0)
            {
                string msg = UIUtil.XLAT("PVE_Txt03");

                Singleton<UIMgr>.Instance.MsgBox(msg).OnConfirm(
                () =>
                {
                });
            }
            else
            {
                // The result flag is cleared before ButtonFight is broadcast; the mediator answers
                // it by opening the march window.
                SingletonMB<PVEStageDataMgr>.Instance.isShowPVEResultWindow = false;
                Broadcast(ButtonFight);
            }

        }

        private void OnReportClick()
        {
            // A report click only writes a log line.
            UnityEngine.Debug.Log("PVE 战斗报告");
        }

        #endregion

    }

}
