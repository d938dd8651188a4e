/*
 * Popup form of the gather detail view for an occupied resource field, with a list of the troops
 * stationed there. UpdateResFieldGatherInfo stores the gather info, fills title, amounts and
 * speeds, seeds the countdown and subscribes the timer callback. That callback recomputes gathered
 * and remaining amounts from server time and unsubscribes itself once time ends.
 * InitSoldiersDetailInfo builds one pooled row per troop entry and tracks it; OnPreClose resets
 * those rows, returns them to the pool and removes the timer handler. The background and bonus
 * buttons only broadcast their own path strings as message names.
 */
using System.Collections.Generic;
using SoltaTo.Entity;
using UnityEngine;
using SoltaTo.PB.Table;

namespace SoltaTo.Map.UI
{
    /// <summary>
    /// 资源矿点类型界面
    /// </summary>
    public class ResourceFieldOccupyDescriptionWindow : UIPopup
    {
        /// <summary>
        /// 背景层
        /// </summary>
        public const string TextureBlur = "TextureBlur";

        /// <summary>
        /// 领取奖励按钮
        /// </summary>
        public const string ButtonBonus = "InformationPanel/ButtonBonus";

        /// <summary>
        /// 采集文本标题
        /// </summary>
        public const string LabelGatheredTotalAmount = "InformationPanel/LabelGatheredTotalAmount";

        /// <summary>
        /// 总采集数量
        /// </summary>
        public const string LabelTotalValue = "InformationPanel/LabelGatheredTotalAmount/LabelTotalValue";

        /// <summary>
        /// 总采集图标
        /// </summary>
        public const string SpriteResourceIcon = "InformationPanel/LabelGatheredTotalAmount/SpriteResourceIcon";

        /// <summary>
        /// 加成时间文本标题
        /// </summary>
        public const string LabelGatherBonusTime = "InformationPanel/LabelGatherBonusTime";

        /// <summary>
        /// 加成数值
        /// </summary>
        public const string LabelBonusTimeValue = "InformationPanel/LabelGatherBonusTime/LabelBonusTimeValue";

        /// <summary>
        /// 已采集数量文本标题
        /// </summary>
        public const string LabelGatheredResource = "InformationPanel/LabelGatheredResource";

        /// <summary>
        /// 已采集数量
        /// </summary>
        public const string LabelGatheredValue = "InformationPanel/LabelGatheredResource/LabelGatheredValue";

        /// <summary>
        /// 采集速度标题
        /// </summary>
        public const string LabelGatherSpeed = "InformationPanel/LabelGatherSpeed";

        /// <summary>
        /// 采集速度值
        /// </summary>
        public const string LabelSpeedValue = "InformationPanel/LabelGatherSpeed/LabelSpeedValue";


        /// <summary>
        /// 采集速度加成
        /// </summary>
        public const string LabelBonusSpeed = "InformationPanel/LabelGatherSpeed/LabelBonusSpeed";
        /// <summary>
        /// 采集提示
        /// </summary>
        public const string LabelGatherTips = "InformationPanel/LabelGatherTips";

        /// <summary>
        /// 当前占领部队数量
        /// </summary>
        public const string LabelSoilderAmount = "SoliderDetailPanel/SpriteSoldierTotalAmount/LabelSoilderAmount";
        
        /// <summary>
        /// 部队详细信息列表 相关
        /// </summary>
        public const string GridScrollView = "SoliderDetailPanel/SolidersListPanel/GridScrollView";
        /// <summary>
        /// The scroll view sits on this panel, while rows are parented under GridScrollView.
        /// </summary>
        public const string SolidersListPanel = "SoliderDetailPanel/SolidersListPanel";

        /// <summary>
        /// 当前采集数量
        /// </summary>
        private float currentProduceValue;
        /// <summary>
        /// 当前采集速度
        /// </summary>
        private float currentProduceSpeed;
        /// <summary>
        /// 可采集的资源总数量
        /// </summary>
        private float totalYieldAmount;

        private ResFieldGatherInfo m_gatherInfo;
        /// <summary>
        /// Rows taken from the UI pool by InitSoldiersDetailInfo; OnPreClose releases each one back
        /// and empties the list.
        /// </summary>
        private List<GameObject> m_removeList = new List<GameObject>();

        private int timeID = -1;
        /// <summary>
        /// Countdown state seeded in UpdateResFieldGatherInfo and advanced by reference on each
        /// timer tick.
        /// </summary>
        private TimeInfo timeInfo = new TimeInfo();

        protected override void OnInit()
        {
            Trans.Init(
                TextureBlur,
                ButtonBonus,
                LabelGatheredTotalAmount,
                LabelTotalValue,
                SpriteResourceIcon,
                LabelGatherBonusTime,
                LabelBonusTimeValue,
                LabelGatheredResource,
                LabelGatheredValue,
                LabelGatherSpeed,
                LabelSpeedValue,
                LabelGatherTips,
                LabelSoilderAmount,
                GridScrollView,
                SolidersListPanel
                );

            InitEvent();
        }

        private void InitEvent()
        {
            Trans[TextureBlur].onClick = OnClickSpriteBgMask;
            Trans[ButtonBonus].onClick = OnClickButtonBonus;
        }

        private void RemoveEvent()
        {

        }

        /// <summary>
        /// 初始化部分数据
        /// <param name="soldiersInfoDic">采集点占领的部队信息</param>
        /// </summary>
        public void InitSoldiersDetailInfo(Dictionary<int, MarchSoliderInfoVO> soldiersInfoDic)
        {
            // A null dictionary adds no rows and leaves the grid layout untouched.
            if (soldiersInfoDic == null)
            {
                return;
            }

            foreach (var kv in soldiersInfoDic)
            {
                // Each entry takes a row from the UI pool rather than instantiating one. The row
                // is parented under the grid and recorded so OnPreClose can give it back.
                GameObject newObj = ResourceMgr.Instance.LoadObject("Prefabs/UI/Panel/TroopDetail/ItemRowTableElement", ResourceMgr.PoolType.ui, LoadType.Resources);

                TroopDetailItemView rmCom = newObj.GetComponent<TroopDetailItemView>();
                // The row prefab comes with a TroopDetailItemView, which is destroyed; the
                // ResFieldOccupySoldiersDetailItemView fetched below fills the row instead.
                if (rmCom)
                {
                    GameObject.Destroy(rmCom);
                }

                ComUtil.AttachIdentity(Trans[GridScrollView].transform, newObj.transform);


                var com = ComUtil.GetSafeComponent<ResFieldOccupySoldiersDetailItemView>(newObj);

                // Drag scrolling is hooked to the list before the row is filled; rows appear in
                // dictionary enumeration order.
                com.SetDragScrollView(Trans[SolidersListPanel].scrollView);
                com.UpdateSoldiersDetailInfo(kv.Value);

                m_removeList.Add(newObj);
            }

            // Layout and scroll reset run once, after all rows are attached, so the list starts at
            // its first row.
            Trans[GridScrollView].grid.Reposition();
            Trans[SolidersListPanel].scrollView.ResetPosition();

        }


        /// <summary>
        /// 初始化部分数据
        /// <param name="gatherInfo">采集点数据</param>
        /// </summary>
        public void UpdateResFieldGatherInfo(ResFieldGatherInfo gatherInfo)
        {
            if (gatherInfo == null)
            {
                Debuger.LogError("采集数据丢失");
                return;
            }
            m_gatherInfo = gatherInfo;


            // Icon of the gathered item. GatheringSpeed is per second and is converted to per hour
            // for the labels below.
            Trans[SpriteResourceIcon].spriteName = gatherInfo.itemPB.Icon;
            // The new speed is assigned first, so the gathered amount below uses the current speed.
            currentProduceSpeed = gatherInfo.ProductionInfo.GatheringSpeed;
            currentProduceValue = gatherInfo.ProductionInfo.StartTime == 0 ? 0 : Mathf.FloorToInt((TimeDataMgr.Instance.ServerTime - gatherInfo.ProductionInfo.StartTime) * currentProduceSpeed);
            totalYieldAmount = gatherInfo.ProductionInfo.ResProduction - currentProduceValue;

            // Title shows the localised name, the level and the tile, for example "<name> 等级3
            // (12,34)".
            string info = string.Format("{0} 等级{1} ({2},{3})", UIUtil.XLAT(gatherInfo.ResVO.WorldProp.Name), gatherInfo.ResVO.WorldProp.lv, gatherInfo.ResVO.TilePosition.x, gatherInfo.ResVO.TilePosition.y);
            SetPopUpTitleText(info);
            // The first fill prints the float values as they are; the timer later shows them
            // rounded up.
            Trans[LabelTotalValue].text = string.Format("{0}", totalYieldAmount);
            Trans[LabelGatheredValue].text = string.Format("{0}", currentProduceValue);
            // Shows the actual speed per hour, so 0.5 per second gives 1800 /h. The bonus label
            // below is that figure minus the table base speed for the field's type, so a base of
            // 1500 gives +300 /h.
            Trans[LabelSpeedValue].text = string.Format("{0} /h", Mathf.FloorToInt((gatherInfo.ProductionInfo.GatheringSpeed) * 3600));


            int speed = ResFieldDataMgr.Instance.GetResFieldGatherSpeed((Map.MapResFieldType)gatherInfo.ResVO.WorldProp.Child);
            Trans[LabelBonusSpeed].text = string.Format("+{0} /h", Mathf.FloorToInt((gatherInfo.ProductionInfo.GatheringSpeed) * 3600 - speed));
            // The bonus time value is always written as 0.
            Trans[LabelBonusTimeValue].text = string.Format("{0}", 0);

            timeInfo.StartTime = gatherInfo.ProductionInfo.StartTime;
            timeInfo.PassTime = 0;
            // Countdown length is the remaining amount over speed, rounded up: 950 left at 0.5 per
            // second gives 1900 s.
            timeInfo.TotalTime = Mathf.CeilToInt(totalYieldAmount / currentProduceSpeed);
            TimeDataMgr.Instance.GetProgress(ref timeInfo);

            // The timer handler is added here rather than on enable, so the countdown runs only
            // once data exists. It is removed when time ends, in OnPreClose and in CloseWindow.
            TimeDataMgr.Instance.OnTimerEvent += OnResInfoChangedTimer;
        }

        /// <summary>
        /// 定时器回调
        /// </summary>
        void OnResInfoChangedTimer(TimeDataMgr.TimerProgress func)
        {
            // The delegate updates timeInfo by reference before the checks, so IsTimeEnd reflects
            // the current tick.
            func(ref timeInfo);

            if (false == timeInfo.IsTimeEnd && totalYieldAmount >= 0)
            {
                if (m_gatherInfo == null)
                {
                    return;
                }

                // For example, 100 s after start at 0.5 per second gives 50 gathered, and a
                // production of 1000 leaves 950; both are rounded up when shown.
                currentProduceValue = m_gatherInfo.ProductionInfo.StartTime == 0 ? 0 : Mathf.FloorToInt((TimeDataMgr.Instance.ServerTime - m_gatherInfo.ProductionInfo.StartTime) * currentProduceSpeed);
                totalYieldAmount = m_gatherInfo.ProductionInfo.ResProduction - currentProduceValue;

                Trans[LabelTotalValue].text = string.Format("{0}", Mathf.CeilToInt(totalYieldAmount));
                Trans[LabelGatheredValue].text = string.Format("{0}", Mathf.CeilToInt(currentProduceValue));
            }
            else
            {
                // Once time has ended or the remaining amount is negative, the handler removes
                // itself and the labels keep their last values.
                TimeDataMgr.Instance.OnTimerEvent -= OnResInfoChangedTimer;
            }
        }

        private void OnClickSpriteBgMask()
        {
            Broadcast(TextureBlur);
        }

        private void OnClickButtonBonus()
        {
            Broadcast(ButtonBonus);
        }

        public override void OnPreClose()
        {
            // Each pooled row has its item view reset and destroyed before release, so the next
            // user of that pooled object starts without this view's state.
            for (int i = 0; i < m_removeList.Count; ++i)
			{
			   var com = m_removeList[i].GetComponent<ResFieldOccupySoldiersDetailItemView>();
                if (com)
                {
                    com.Reset();
                    GameObject.Destroy(com);
                }

                // Rows go back to the UI pool whether or not they still had an item view.
                ResourceMgr.Instance.ReleaseObj(m_removeList[i], ResourceMgr.PoolType.ui);
			}
            m_removeList.Clear();

            RemoveEvent();

            // Removing a handler that is not subscribed has no effect, so this line does nothing
            // once the countdown has already unsubscribed itself.
            TimeDataMgr.Instance.OnTimerEvent -= OnResInfoChangedTimer;
        }

        /// <summary>
        /// 关闭资源点信息面板
        /// </summary>
        public void CloseWindow()
        {
            // Unsubscribes before popping, in addition to the removal done in OnPreClose.
            TimeDataMgr.Instance.OnTimerEvent -= OnResInfoChangedTimer;
            Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
        }
    }
}
