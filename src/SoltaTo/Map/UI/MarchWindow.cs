/*
 * Runs the full-screen march window. It shows the target, the coordinates, the squad and totals
 * for the selected troops, and a scrollable grid of soldiers. The grid is filled either flat from
 * a dictionary of records, or grouped through MarchSoliderTypeView sections built from a
 * MarchSoldierTotalInfo, and the lion item shares the same grid. Button clicks and row events are
 * not handled here. Each one is rebroadcast as a message named by a constant, and row messages
 * include the view and value. OnPreClose returns every pooled child to the pool and unsubscribes
 * the rows before PreClose is broadcast.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.Map;

namespace SoltaTo.Map.UI
{
    /// <summary>
    /// 全屏窗体--行军
    /// </summary>
    public class MarchWindow : UIFullScreen
    {
        /// <summary>
        /// Each button and slider path also serves as the name of the message broadcast when that
        /// control is used.
        /// </summary>
        public const string ButtonBackMarch = "Top/BackButton";
        public const string CloseButton = "Top/CloseButton";


        public const string LabelTitleName = "Top/LabelTitleName";

        public const string LabelTarget = "TopTag/LabelTarget";
        public const string LabelTargetName = "TopTag/LabelTargetName";

        public const string LabelCoordinate = "TopTag/LabelCoordinate";
        public const string LabelCoordNum = "TopTag/LabelCoordNum";

        public const string ButtonSquadEdit = "TopTag/SpriteSquad/ButtonSquadEdit";
        public const string LabelSquadEdit = "TopTag/SpriteSquad/ButtonSquadEdit/LabelSquadEdit";
        public const string LabelSquad = "TopTag/SpriteSquad/LabelSquad";
        public const string LabelSquadName = "TopTag/SpriteSquad/LabelSquadName";


        public const string MarchScrollView = "MarchScrollView";
        public const string MarchGrid = "MarchScrollView/MarchGrid";

        public const string LabelMarchValue1 = "SpriteAtrrBg/LabelMarchValue1";   //出征士兵
        public const string LabelMarchValue2 = "SpriteAtrrBg/LabelMarchValue2";   //综合实力
        public const string LabelMarchValue3 = "SpriteAtrrBg/LabelMarchValue3";  //兵力  行军容量/ 容纳资源 / 体力
        public const string LabelMarchValue4 = "SpriteAtrrBg/LabelMarchValue4";   //经过时间

        public const string LabelTotalForce = "SpriteAtrrBg/LabelTotalForce";
        public const string LabelCapacity = "SpriteAtrrBg/LabelCapacity";
        public const string LabelBearLoad = "SpriteAtrrBg/LabelBearLoad";
        public const string LabelTime = "SpriteAtrrBg/LabelTime";

        public const string ButtonStartMarch = "ButtonContainer/SpriteConResBG/ButtonStartMarch";
        public const string LabelStartMarch = "ButtonContainer/SpriteConResBG/ButtonStartMarch/LabelStartMarch";

        public const string ButtonFastSelect = "ButtonContainer/SpriteConResBG/ButtonFastSelect";
        public const string LabelFastSelect = "ButtonContainer/SpriteConResBG/ButtonFastSelect/LabelFastSelect";
        public const string SliderFastSelect = "ButtonContainer/SpriteConResBG/SliderFastSelect";

        public const string ButtonDecrease = "ButtonContainer/SpriteConResBG/ButtonDecrease";
        public const string ButtonIncrease = "ButtonContainer/SpriteConResBG/ButtonIncrease";
        public const string LabelPercent = "ButtonContainer/SpriteConResBG/LabelPercent";
        public const string LabelTips = "LabelTips";

        /// <summary>
        /// Message names for row events. Each message carries the originating
        /// MarchSoliderInfoItemView.
        /// </summary>
        public const string MarchSoliderSliderChanged = "MarchSoliderSliderChanged";
        public const string MarchSoliderInputNumChanged = "MarchSoliderInputNumChanged";
        public const string MarchSoliderIncrease = "MarchSoliderIncrease";
        public const string MarchSoliderDecrease = "MarchSoliderDecrease";


        /// <summary>
        /// Message broadcast one frame after OnInit.
        /// </summary>
        public const string LazyInit = "MarchWindowLazyInit";


        /// <summary>
        /// Kept so that OnPreClose can release the lion item.
        /// </summary>
        private MarchLionInfoItemView m_lionView;

        //内部维护MarchSoliderInfoItemView集合. 用于统计, 整体刷新和整体关闭
        private List<MarchSoliderInfoItemView> m_itemviews = new List<MarchSoliderInfoItemView>();

        public MarchWindow() : base() { }

        public MarchWindowType MarchWindowType { get; set; }

        /// <summary>
        /// 士兵单元视图
        /// </summary>
        public List<MarchSoliderInfoItemView> ItemViews
        {
            get { return m_itemviews; }
        }

        /// <summary>
        /// ScrollView
        /// </summary>
        public UIScrollView ScrollView
        {
            // Type views assign this scroll view to their rows so that dragging a row scrolls the
            // window.
            get { return Trans[MarchScrollView].scrollView; }
        }

        protected override void OnInit()
        {
            Trans.Init(LabelTitleName, ButtonBackMarch, CloseButton,
                MarchScrollView, MarchGrid,
                LabelTarget, LabelTargetName, LabelCoordinate, LabelCoordNum,
                ButtonSquadEdit, LabelSquadEdit, LabelSquad, LabelSquadName, LabelTotalForce,
                LabelMarchValue1, LabelCapacity, LabelMarchValue2, LabelBearLoad,
                LabelMarchValue3, LabelTime, LabelMarchValue4,
                LabelStartMarch, ButtonStartMarch, ButtonFastSelect, LabelFastSelect,
                SliderFastSelect, ButtonDecrease, ButtonIncrease, LabelPercent,
                LabelTips);

            Localization();

            // The "no soldiers" tip stays hidden until a fill call finds an empty collection.
            Trans[LabelTips].activeSelf = false;

            InitEvent();

            // LazyInit is broadcast one frame later rather than from inside OnInit, so listeners
            // run after initialisation has finished.
            Singleton<TimeDataMgr>.Instance.ExecuteForNextFrame(() =>
            {
                Broadcast(LazyInit);
            });
        }

        private void Localization()
        {
            Trans[LabelTarget].text = UIUtil.XLAT("Target");
            Trans[LabelCoordinate].text = UIUtil.XLAT("Coordinate");
            Trans[LabelSquad].text = UIUtil.XLAT("Squad");
            Trans[LabelSquadEdit].text = UIUtil.XLAT("SquadEdit");
            Trans[LabelFastSelect].text = UIUtil.XLAT("FastSelect");
            Trans[LabelTips].text = UIUtil.XLAT("MarchTips");
            Trans[LabelTotalForce].text = UIUtil.XLAT("TotalForce");
            Trans[LabelCapacity].text = UIUtil.XLAT("Capacity");
            Trans[LabelBearLoad].text = UIUtil.XLAT("BearLoad");
            Trans[LabelTime].text = UIUtil.XLAT("Time");
        }

        private void InitEvent()
        {
            // The close button and the back button both raise the same ButtonBackMarch message.
            Trans[CloseButton].onClick = OnButtonBackMarch;

            Trans[ButtonBackMarch].onClick = OnButtonBackMarch;

            Trans[ButtonStartMarch].onClick = OnButtonStartMarch;

            Trans[SliderFastSelect].sliderOnChange = OnSliderFastSelect;

            Trans[ButtonFastSelect].onClick = OnButtonFastSelect;

            Trans[ButtonDecrease].onClick = OnButtonDecrease;

            Trans[ButtonIncrease].onClick = OnButtonIncrease;
        }

        /// <summary>
        /// A null dictionary does nothing, and an empty one shows the tip. Otherwise each entry
        /// becomes one pooled row placed directly in MarchGrid, with no type section around it, and
        /// the dictionary key is used as the row's SoliderID.
        /// </summary>
        public void InitCitySolidersInfo(Dictionary<int, MarchSoliderInfoVO> soldiersInfoDic)
        {
            if (soldiersInfoDic == null)
            {
                return;
            }

            if (soldiersInfoDic.Count <= 0)
            {
                Trans[LabelTips].activeSelf = true;
                return;
            }

            Trans[LabelTips].activeSelf = false;

            foreach (KeyValuePair<int, MarchSoliderInfoVO> item in soldiersInfoDic)
            {
                //从对象池中得到 ItemSoldier
                GameObject itemSoldierGo = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Common/ItemSoldier", ResourceMgr.PoolType.ui, LoadType.Resources);

                ComUtil.AttachIdentity(Trans[MarchGrid].transform, itemSoldierGo.transform);

                // Any MedicalTentItemView left on the pooled object is removed before the march
                // row is used.
                MedicalTentItemView medicalItemView = itemSoldierGo.GetComponent<MedicalTentItemView>();

                if (medicalItemView != null)
                {
                    GameObject.Destroy(medicalItemView);
                }

                MarchSoliderInfoItemView marchSoldierItem = ComUtil.GetSafeComponent<MarchSoliderInfoItemView>(itemSoldierGo);
                // Must be set before UpdateSoliderInvariableInfo, which looks up the shared record
                // by this ID.
                marchSoldierItem.SoliderID = item.Key;

                UIDragScrollView dragScrollView = ComUtil.GetSafeComponent<UIDragScrollView>(itemSoldierGo);
                // A pooled object that already has a scroll view assigned keeps it.
                if (dragScrollView && !dragScrollView.scrollView)
                {
                    dragScrollView.scrollView = Trans[MarchScrollView].scrollView;
                }

                marchSoldierItem.UpdateSoliderInvariableInfo(item.Value);

                // Every row subscribed here is unsubscribed again in OnPreClose.
                InitItemViewEvent(marchSoldierItem);
                m_itemviews.Add(marchSoldierItem);
            }

            // The table is repositioned once, after every row has been attached.
            Trans[MarchGrid].table.Reposition();
        }

        //生成士兵种类视图, 内部生成士兵种类单元视图
        public void InitCitySolidersInfo(MarchSoldierTotalInfo totalInfo)
        {
            if (totalInfo == null)
            {
                return;
            }

            if (totalInfo.SoldierTypeInfos.Count <= 0)
            {
                Trans[LabelTips].activeSelf = true;
                return;
            }

            Trans[LabelTips].activeSelf = false;

            foreach (MarchSoldierTypeInfo item in totalInfo.SoldierTypeInfos)
            {
                if (item == null)
                {
                    Debuger.LogError("士兵信息为空");
                    continue;
                }

                GameObject typeGo = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Common/WorldMap/SoldierTypeItem", ResourceMgr.PoolType.ui, LoadType.Resources);

                ComUtil.AttachIdentity(Trans[MarchGrid].transform, typeGo.transform);

                MarchSoliderTypeView marchTypeView = ComUtil.GetSafeComponent<MarchSoliderTypeView>(typeGo);

                if (marchTypeView)
                {
                    marchTypeView.InitSoldierType(item, this);
                }
            }

            Trans[MarchGrid].table.Reposition();
        }

        /// <summary>
        /// Adds the lion item to the same grid as the soldiers. The reference is kept so that
        /// OnPreClose can return it to the pool.
        /// </summary>
        public void InitLionInfo()
        {
            GameObject lionGo = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Common/WorldMap/ItemMarchLion", ResourceMgr.PoolType.ui, LoadType.Resources);

            ComUtil.AttachIdentity(Trans[MarchGrid].transform, lionGo.transform);

            m_lionView = lionGo.GetComponent<MarchLionInfoItemView>();

            if (m_lionView)
            {
                m_lionView.InitLionInfo();
            }
        }

        /// <summary>
        /// Shows selected over total, each formatted by DataUtil.NumberFormat.
        /// </summary>
        public void UpdateSelectedSoldiersNumAndTotalNum(int selectedAllNum, int AllNum)
        {
            Trans[LabelMarchValue1].text = string.Format("{0}/{1}", DataUtil.NumberFormat(selectedAllNum), DataUtil.NumberFormat(AllNum));
        }

        public void UpdateSelectedSoldiersTotalFightingCapcity(int totalCapcity)
        {
            Trans[LabelMarchValue2].text = DataUtil.NumberFormat(totalCapcity);
        }

        public void UpdateSelectedSoldiersTotalBearLoad(string bearLoad)
        {
            Trans[LabelMarchValue3].text = bearLoad;
        }

        #region 面板 UI 初始化方法

        /// <summary>
        /// Only the AttackMonster, AttackResField and CollectResource types relabel LabelBearLoad.
        /// Other types keep the text set in Localization.
        /// </summary>
        public void InitMarhcingWindowType(MarchWindowType type)
        {
            this.MarchWindowType = type;

            if (type == MarchWindowType.AttackMonster || type == MarchWindowType.AttackResField)
            {
                Trans[LabelBearLoad].text = UIUtil.XLAT("PhysicalStrength");
            }
            else if (type == MarchWindowType.CollectResource)
            {
                Trans[LabelBearLoad].text = UIUtil.XLAT("Bearload");
            }
        }

        public void UpdateTitleName(string titleName)
        {
            SetTitleName(LabelTitleName, titleName);
        }

        public void UpdateLabelTargetName(string targetName)
        {
            Trans[LabelTargetName].text = targetName;
        }

        /// <summary>
        /// For example, (12, 34) shows "X:12 Y:34".
        /// </summary>
        public void UpdateCoordinateNum(int x, int y)
        {
            Trans[LabelCoordNum].text = string.Format("X:{0} Y:{1}", x, y);
        }

        public void UpdateLabelNeedTime(string needTime)
        {
            Trans[LabelMarchValue4].text = needTime;
        }

        public void UpdateLabelStartMarch(string labelStartMarch)
        {
            Trans[LabelStartMarch].text = labelStartMarch;
        }

        /// <summary>
        /// Both the visual state and the collider are switched, so a disabled button looks disabled
        /// and also receives no clicks.
        /// </summary>
        public void UpdateMarchBtnState(bool enable)
        {
            if (enable)
            {
                Trans[ButtonStartMarch].button.state = UIButtonColor.State.Normal;
                Trans[ButtonStartMarch].boxcollider.enabled = true;
            }
            else
            {
                Trans[ButtonStartMarch].button.state = UIButtonColor.State.Disabled;
                Trans[ButtonStartMarch].boxcollider.enabled = false;
            }
        }

        //本轮是否可快速选择
        public void UpdateFastSelectState(bool enable)
        {
            if (enable)
            {
                Trans[SliderFastSelect].slider.enabled = true;
                Trans[ButtonDecrease].button.state = UIButtonColor.State.Normal;
                Trans[ButtonDecrease].boxcollider.enabled = true;
                Trans[ButtonIncrease].button.state = UIButtonColor.State.Normal;
                Trans[ButtonIncrease].boxcollider.enabled = true;
            }
            else
            {
                Trans[SliderFastSelect].slider.enabled = false;
                Trans[ButtonDecrease].button.state = UIButtonColor.State.Disabled;
                Trans[ButtonDecrease].boxcollider.enabled = false;
                Trans[ButtonIncrease].button.state = UIButtonColor.State.Disabled;
                Trans[ButtonIncrease].boxcollider.enabled = false;
            }
        }

        /// <summary>
        /// For example, 75 shows "75%".
        /// </summary>
        public void UpdateLabelPercent(int percent)
        {
            Trans[LabelPercent].text = string.Format("{0}%", percent);
        }

        public void UpdateSliderFastValue(float sliderValue)
        {
            Trans[SliderFastSelect].sliderValue = sliderValue;
        }

        public float GetSliderFastValue()
        {
            return Trans[SliderFastSelect].sliderValue;
        }

        #endregion

        private void OnButtonBackMarch()
        {
            Broadcast(ButtonBackMarch);
        }

        private void OnButtonStartMarch()
        {
            Broadcast(ButtonStartMarch);
        }

        private void OnButtonFastSelect()
        {
            Broadcast(ButtonFastSelect);
        }

        private void OnButtonDecrease()
        {
            Broadcast(ButtonDecrease);
        }

        private void OnButtonIncrease()
        {
            Broadcast(ButtonIncrease);
        }

        /// <summary>
        /// Sends the slider's current value along with the message.
        /// </summary>
        private void OnSliderFastSelect()
        {
            Broadcast(SliderFastSelect, Trans[SliderFastSelect].sliderValue);
        }

        #region 行军士兵道具项目事件

        /// <summary>
        /// Each call adds one subscription per event. It should be paired with one
        /// RemoveItemViewEvent call, or a single action will broadcast more than once.
        /// </summary>
        public void InitItemViewEvent(MarchSoliderInfoItemView view)
        {
            if (!view)
            {
                Debuger.LogError("MarchSoliderInfoItemView 为空");
                return;
            }

            view.SliderChangedEvent += OnSilderView;
            view.InputFieldChangedEvent += OnInputFieldView;
            view.IncreaseEvent += OnIncreaseView;
            view.DecreaseEvent += OnDecreaseView;
        }

        public void RemoveItemViewEvent(MarchSoliderInfoItemView view)
        {
            if (!view)
            {
                Debuger.LogError("MarchSoliderInfoItemView 为空");
                return;
            }

            view.SliderChangedEvent -= OnSilderView;
            view.InputFieldChangedEvent -= OnInputFieldView;
            view.IncreaseEvent -= OnIncreaseView;
            view.DecreaseEvent -= OnDecreaseView;
        }

        /// <summary>
        /// Each row handler passes on the view that raised it, so listeners know which soldier row
        /// changed.
        /// </summary>
        private void OnSilderView(MarchSoliderInfoItemView view, float sliderValue)
        {
            Broadcast(MarchSoliderSliderChanged, view, sliderValue);
        }

        private void OnInputFieldView(MarchSoliderInfoItemView view, string inputString)
        {
            Broadcast(MarchSoliderInputNumChanged, view, inputString);
        }

        private void OnIncreaseView(MarchSoliderInfoItemView view)
        {
            Broadcast(MarchSoliderIncrease, view);
        }

        private void OnDecreaseView(MarchSoliderInfoItemView view)
        {
            Broadcast(MarchSoliderDecrease, view);
        }

        #endregion

        /// <summary>
        /// Type views release their own items here. Items placed directly in the grid by the
        /// dictionary overload have no type view, so this loop returns them to the pool itself.
        /// </summary>
        public override void OnPreClose()
        {
            // Walks the children from last to first, so the indices stay valid if releasing an
            // object removes it from the grid.
            Transform soldierGrid = Trans[MarchGrid].transform;

            for (int i = soldierGrid.childCount - 1; i >= 0; i--)
            {
                GameObject marchItemViewObj = soldierGrid.GetChild(i).gameObject;
                MarchSoliderTypeView marchSoldierTypeView = marchItemViewObj.GetComponent<MarchSoliderTypeView>();

                if (marchSoldierTypeView)
                {
                    marchSoldierTypeView.ReleaseToPool();
                }
                else
                {
                    MarchSoliderInfoItemView soldierItemView = marchItemViewObj.GetComponent<MarchSoliderInfoItemView>();
                    if (soldierItemView)
                    {
                        RemoveItemViewEvent(soldierItemView);
                        Singleton<ResourceMgr>.Instance.ReleaseObj(marchItemViewObj, ResourceMgr.PoolType.ui);
                    }
                }
            }

            if (m_lionView)
            {
                // The lion view releases its own contents first, and then its object goes back to
                // the pool.
                m_lionView.ReleaseToPool();
                Singleton<ResourceMgr>.Instance.ReleaseObj(m_lionView.gameObject, ResourceMgr.PoolType.ui);
            }


            // Cleared only after every row has been released. The views no longer belong to this
            // window.
            m_itemviews.Clear();

            // PreClose is broadcast last, after all pooled objects have been released.
            Broadcast(PreClose);
        }

        public void CloseWindow()
        {
            // Removes this window from the UI layer, then sends ShowMainWindow.
            Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
            AppFacade.Instance.SendNotification("ShowMainWindow");
        }
    }
}
