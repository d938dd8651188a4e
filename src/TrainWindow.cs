/*
 * Drives a full-screen training panel. InitView fills a horizontally centred carousel of soldier
 * entries from a TrainVO, picks the entry whose level matches the requested one, and announces the
 * choice with a BUILD_TRAIN_SELECT notification. UpdateView, given a soldier, refreshes the
 * labels, attributes, skills, costs and lock state for it. A quantity slider bounded by
 * _sliderNumMax scales every resource, time and gold figure, and UpdateResView recomputes them
 * whenever the quantity changes. Train clicks are broadcast with the chosen quantity, and
 * OnPreClose returns pooled skill rows, destroys the carousel items and clears the selection.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.ObjectPool;

/// <summary>
/// 训练界面
/// </summary>
public class TrainWindow : UIFullScreen
{
    /// <summary>
    /// Child paths under the window root. They are registered once with Trans.Init in OnInit and
    /// later looked up by these same strings through the Trans indexer.
    /// </summary>
    private const string Picture = "Picture";
    private const string CloseButton = "Top/CloseButton";
    private const string TitleName = "Top/NameLabel";

    private const string LevelLabel = "Info/Level";
    private const string NameLabel = "Info/Name";
    private const string PowerLabel = "Info/Power/Label";

    private const string AttributeGrid = "Info/AttributeGrid";
    private const string Attack = "Info/AttributeGrid/Attack";
    private const string AttackLabel = "Info/AttributeGrid/Attack/Label";
    private const string AttackSprite = "Info/AttributeGrid/Attack/Progress";
    private const string Defense = "Info/AttributeGrid/Defense";
    private const string DefenseLabel = "Info/AttributeGrid/Defense/Label";
    private const string DefenseSprite = "Info/AttributeGrid/Defense/Progress";
    private const string Health = "Info/AttributeGrid/Health";
    private const string HealthLabel = "Info/AttributeGrid/Health/Label";
    private const string HealthSprite = "Info/AttributeGrid/Health/Progress";
    private const string DetailsBtn = "Info/DetailsBtn";

    private const string SkillGrid = "Skill/Grid";
    private const string SkillItem = "Skill/Grid/Item";
    private const string OwnLabel = "Own/Label";

    private const string SelectScroll = "Select/ScrollPanel";
    private const string SelectGrid = "Select/ScrollPanel/Grid";
    private const string SelectItem = "Select/ScrollPanel/Grid/Item";
    private const string LeftBtn = "Select/LFlag";
    private const string RightBtn = "Select/RFlag";

    private const string UnLock = "Bottom/Train/UnLock";
    private const string FoodLabel = "Bottom/Train/UnLock/Res/Food/NumLabel";
    private const string FoodSupply = "Bottom/Train/UnLock/Res/Food/SupplyBtn";
    private const string WoodLabel = "Bottom/Train/UnLock/Res/Wood/NumLabel";
    private const string WoodSupply = "Bottom/Train/UnLock/Res/Wood/SupplyBtn";
    private const string IronLabel = "Bottom/Train/UnLock/Res/Iron/NumLabel";
    private const string IronSupply = "Bottom/Train/UnLock/Res/Iron/SupplyBtn";
    private const string SilverLabel = "Bottom/Train/UnLock/Res/Silver/NumLabel";
    private const string SilverSupply = "Bottom/Train/UnLock/Res/Silver/SupplyBtn";
    private const string NumText = "Bottom/Train/UnLock/Num/Text";
    private const string NumLabel = "Bottom/Train/UnLock/Num/Label";
    private const string Slider = "Bottom/Train/UnLock/Slider";
    private const string Thumb = "Bottom/Train/UnLock/Slider/Thumb";
    private const string DecBtn = "Bottom/Train/UnLock/Slider/DecBtn";
    private const string IncBtn = "Bottom/Train/UnLock/Slider/IncBtn";
    private const string Lock = "Bottom/Train/Lock";
    private const string LockLabel = "Bottom/Train/Lock/Label";

    private const string ImmediatelyButton = "Bottom/TrainBtn/ImmediatelyBtn";
    private const string ImmediatelyLabel = "Bottom/TrainBtn/ImmediatelyBtn/ImmediatelyLabel";
    private const string Gold = "Bottom/TrainBtn/ImmediatelyBtn/Gold";
    private const string GoldLabel = "Bottom/TrainBtn/ImmediatelyBtn/Gold/GoldLabel";
    private const string ConfirmButton = "Bottom/TrainBtn/ConfirmBtn";
    private const string ConfirmLabel = "Bottom/TrainBtn/ConfirmBtn/ConfirmLabel";
    private const string Time = "Bottom/TrainBtn/ConfirmBtn/Time";
    private const string TimeLabel = "Bottom/TrainBtn/ConfirmBtn/Time/TimeLabel";

    /// <summary>
    /// 通过立即训练事件
    /// </summary>
    public const string ImmediatelyTrain = "ImmediatelyTrain";
    /// <summary>
    /// 通过训练事件
    /// </summary>
    public const string ConfirmTrain = "ConfirmTrain";

    /// <summary>
    /// 滚动item到中心
    /// </summary>
    public const string CenterItem = "CenterItem";

    /// <summary>
    /// Building-side training data: resource stocks, speed bonuses, and the batch and trap caps
    /// read by UpdateTrainMax. UpdateTrainBase replaces it and OnPreClose nulls it.
    /// </summary>
    private TrainBase _trainBase;
    /// <summary>
    /// Currently chosen soldier. The arrow handlers and InitView's scroll offset treat its Index as
    /// its position in _voList, so soldiers must be added in Index order.
    /// </summary>
    private SoldierVO _selectVO;

    /// <summary>
    /// Per-unit costs read from the selected soldier's NeedItemDict. SetResView multiplies each of
    /// them by _sliderNum.
    /// </summary>
    private int _foodNeed;
    private int _woodNeed;
    private int _ironNeed;
    private int _silverNeed;
    /// <summary>
    /// Gold shown on the instant-train button. It is the exchange cost of every missing resource
    /// plus the cost of the training time, rebuilt from zero in UpdateResView and broadcast with
    /// ImmediatelyTrain.
    /// </summary>
    private float _gold;

    private string _ownText;
    /// <summary>
    /// Becomes true only once the initial scroll to the chosen soldier has started. Until then
    /// OnCenter ignores centring callbacks raised while the carousel is being built.
    /// </summary>
    private bool _isInit;

    /// <summary>
    /// Carousel items keyed by GameObject name, which is the soldier icon; OnCenter uses this to
    /// map the centred object back to its soldier. A repeated icon name makes Dictionary.Add throw.
    /// </summary>
    private Dictionary<string, TrainSelectItem> _itemDic = new Dictionary<string, TrainSelectItem>();
    /// <summary>
    /// The same items in creation order, indexed by SoldierVO.Index for arrow navigation and
    /// rescaled in OnMoving.
    /// </summary>
    private List<TrainSelectItem> _voList = new List<TrainSelectItem>();
    /// <summary>
    /// 技能池
    /// </summary>
    private List<GameObject> _skillList = new List<GameObject>();
    /// <summary>
    /// Chosen training quantity, normally within 1.._sliderNumMax; UpdateSliderValue sets it to 0
    /// when the cap is zero or below.
    /// </summary>
    private int _sliderNum = 1;
    private int _sliderNumMax = 1;
    private bool _isClose = true;
    /// <summary>
    /// False when any resource falls short or when all four costs are zero; UpdateButton then greys
    /// the normal train button.
    /// </summary>
    private bool _isTrainEnough = true;

    #region Override

    /// <summary>
    /// Registers every child path and wires the handlers. Each supply button passes its
    /// ItemBaseType as an int, so the single OpenQuickBuyView handler serves all four resources.
    /// </summary>
    protected override void OnInit()
    {
        Trans.Init(Picture, CloseButton, TitleName, LevelLabel, NameLabel, PowerLabel, AttributeGrid, Attack, AttackLabel, AttackSprite,
            Defense, DefenseLabel, DefenseSprite, Health, HealthLabel, HealthSprite, DetailsBtn, SkillGrid, SkillItem, OwnLabel,
            SelectScroll, SelectGrid, SelectItem, LeftBtn, RightBtn, FoodLabel, FoodSupply, WoodLabel, WoodSupply,
            IronLabel, IronSupply, SilverLabel, SilverSupply, UnLock, NumText, NumLabel, Slider, Thumb, DecBtn, IncBtn, Lock, LockLabel,
            ImmediatelyButton, ImmediatelyLabel, Gold, GoldLabel, ConfirmButton, ConfirmLabel, Time, TimeLabel);

        // Centring callbacks choose the soldier, while the moving and momentum callbacks rescale
        // items so that the one nearest the centre looks largest.
        Trans[SelectGrid].centerOnChild.onCenter = OnCenter;
        Trans[SelectGrid].centerOnChild.onMoving = OnMoving;
        Trans[SelectScroll].scrollView.onMomentumMove = OnMoving;

        Trans[LeftBtn].onClick = OnLeftBtnClick;
        Trans[RightBtn].onClick = OnRightBtnClick;
        Trans[CloseButton].onClick = OnCloseBtnClick;

        Trans[DecBtn].onClick = OnDecBtnClick;
        Trans[IncBtn].onClick = OnIncBtnClick;
        Trans[Slider].sliderOnChange = OnSliderChange;

        Trans[ImmediatelyButton].onClick = OnImmediatelyButtonClick;
        Trans[ConfirmButton].onClick = OnConfirmButtonClick;
        Trans[DetailsBtn].onClick = () =>
        {
            // _selectVO is read when the lambda runs, so details always show whichever soldier is
            // selected at click time.
            AppFacade.Instance.SendNotification("SHOW_SOLDIER_DETAIL", _selectVO);
        };

        Trans[FoodSupply].AddClickEx(OpenQuickBuyView, (int)ItemBaseType.Food);
        Trans[WoodSupply].AddClickEx(OpenQuickBuyView, (int)ItemBaseType.Wood);
        Trans[IronSupply].AddClickEx(OpenQuickBuyView, (int)ItemBaseType.Iron);
        Trans[SilverSupply].AddClickEx(OpenQuickBuyView, (int)ItemBaseType.Silver);
    }

    /// <summary>
    /// Listeners receive PreClose before any state below is cleared. Skill rows go back to the UI
    /// pool, but carousel items are instantiated clones and are destroyed outright.
    /// </summary>
    public override void OnPreClose()
    {
        Broadcast(PreClose);

        SingletonMB<PoolMgr>.Instance.ReleasePool(_skillList, PoolType.UI);
        _skillList.Clear();
        for (int i = 0; i < _voList.Count; i++)
        {
            GameObject.Destroy(_voList[i].gameObject);
        }
        _itemDic.Clear();
        _voList.Clear();
        _trainBase = null;
        _selectVO = null;
    }

    #endregion

    #region 事件

    /// <summary>
    /// Does nothing before _isInit is set, for a destroyed or unknown object, or when the centred
    /// item is already selected, so each real change sends BUILD_TRAIN_SELECT once.
    /// </summary>
    private void OnCenter(GameObject obj)
    {
        if (_isInit && obj && _itemDic.TryGetValue(obj.name, out TrainSelectItem item) && _selectVO != item.VO)
        {
            _selectVO = item.VO;
            AppFacade.Instance.SendNotification("BUILD_TRAIN_SELECT", _selectVO);
        }
    }

    /// <summary>
    /// Shrinks each item by 0.001 of scale per unit of horizontal distance from the centre,
    /// measured as item x plus scroll panel x. For example, an item 200 units away gets scale 1 -
    /// 200 * 0.001 = 0.8.
    /// </summary>
    private void OnMoving()
    {
        for (int i = 0; i < _voList.Count; i++)
        {
            float index = Mathf.Abs(_voList[i].transform.localPosition.x + Trans[SelectScroll].transform.localPosition.x);
            _voList[i].transform.localScale = Vector3.one * (1 - index * 0.001f);
        }
    }

    /// <summary>
    /// The Index &gt; 0 guard keeps _voList[Index - 1] in range. The selection is set before
    /// CenterOn, so a following OnCenter for the same item finds no change and does not notify
    /// again.
    /// </summary>
    private void OnLeftBtnClick()
    {
        if (_selectVO != null && _selectVO.Index > 0)
        {
            TrainSelectItem item = _voList[_selectVO.Index - 1];
            _selectVO = item.VO;
            Trans[SelectGrid].centerOnChild.CenterOn(item.transform);
            AppFacade.Instance.SendNotification("BUILD_TRAIN_SELECT", _selectVO);
        }
    }

    /// <summary>
    /// Mirror of OnLeftBtnClick; the Index &lt; Count - 1 guard keeps Index + 1 in range.
    /// </summary>
    private void OnRightBtnClick()
    {
        if (_selectVO != null && _selectVO.Index < _voList.Count - 1)
        {
            TrainSelectItem item = _voList[_selectVO.Index + 1];
            _selectVO = item.VO;
            Trans[SelectGrid].centerOnChild.CenterOn(item.transform);
            AppFacade.Instance.SendNotification("BUILD_TRAIN_SELECT", _selectVO);
        }
    }

    /// <summary>
    /// Steps the quantity down, never below 1. The slider position is the fraction count over cap,
    /// so 3 of 10 writes 0.3.
    /// </summary>
    private void OnDecBtnClick()
    {
        if (_sliderNum > 1)
        {
            _sliderNum--;
            Trans[Slider].sliderValue = _sliderNum * 1f / _sliderNumMax;
        }
    }

    /// <summary>
    /// Steps the quantity up, never above _sliderNumMax, and writes the matching fraction to the
    /// slider.
    /// </summary>
    private void OnIncBtnClick()
    {
        if (_sliderNum < _sliderNumMax)
        {
            _sliderNum++;
            Trans[Slider].sliderValue = _sliderNum * 1f / _sliderNumMax;
        }
    }

    /// <summary>
    /// Turns the slider fraction back into a whole count clamped to 1.._sliderNumMax. For example,
    /// 0.34 with cap 10 rounds 3.4 to 3, and 0 clamps up to 1. Costs and the count label refresh
    /// only for an unlocked soldier.
    /// </summary>
    private void OnSliderChange()
    {
        _sliderNum = Mathf.RoundToInt(Trans[Slider].slider.value * _sliderNumMax);
        if (_sliderNum < 1) _sliderNum = 1;
        if (_sliderNum > _sliderNumMax) _sliderNum = _sliderNumMax;
        if (_selectVO != null && _selectVO.BaseData.IsLock == false)
        {
            //训练资源刷新
            UpdateResView();
            Trans[NumLabel].text = DataUtil.NumberFormat(_sliderNum);
        }
    }

    /// <summary>
    /// Listeners receive the quantity and the unrounded gold total. The window stays open, unlike
    /// with ConfirmTrain.
    /// </summary>
    private void OnImmediatelyButtonClick()
    {
        this.Broadcast(ImmediatelyTrain, _sliderNum, _gold);
    }

    /// <summary>
    /// After broadcasting, this runs OnCloseBtnClick, the same handler the close button uses.
    /// </summary>
    private void OnConfirmButtonClick()
    {
        this.Broadcast(ConfirmTrain, _sliderNum);
        OnCloseBtnClick();
    }

    #endregion

    #region View

    /// <summary>
    /// Fills the carousel and selects the first soldier whose level equals soldierLevel. For other
    /// levels the scroll is deferred one frame and springs the panel left by Index cell widths; for
    /// example, Index 2 with 160-wide cells gives x = -320. _isInit becomes true only when the
    /// spring starts. At level 1 the panel stays where it is and selection is live at once.
    /// </summary>
    public void InitView(TrainVO vo, int soldierLevel)
    {
        _trainBase = vo.BaseData;
        _ownText = UIUtil.XLAT("Own", false, false);
        SetTitleName(TitleName, _trainBase.BuildName);

        // InitSlider reads _trainBase, so it must follow the assignment above. It starts the
        // quantity at the cap.
        InitSlider();
        Trans[NumText].text = string.Format("{0}:", UIUtil.XLAT("TrainQuantity", false, false));
        Trans[ImmediatelyLabel].text = UIUtil.XLAT("AtOnceTrain", true, true);
        Trans[ConfirmLabel].text = UIUtil.XLAT("Train", true, true);

        for (int i = 0; i < vo.SoldierList.Count; i++)
        {
            SoldierVO sVo = vo.SoldierList[i];
            // Only the first matching soldier is selected; later soldiers of the same level are
            // added unselected.
            if (_selectVO == null)
            {
                if (soldierLevel == sVo.BaseData.Level)
                {
                    _selectVO = sVo;
                }
            }
            AddSelectItem(sVo, sVo == _selectVO);
        }

        if (soldierLevel != 1)
        {
            Singleton<TimeDataMgr>.Instance.ExecuteForNextFrame(() =>
            {
                Vector3 position = new Vector3(-_selectVO.Index * Trans[SelectGrid].grid.cellWidth, 0, 0);
                SpringPanel.Begin(Trans[SelectScroll].gameObject, position, 8);
                _isInit = true;
            });
        }
        else
        {
            _isInit = true;
        }

        AppFacade.Instance.SendNotification("BUILD_TRAIN_SELECT", _selectVO);
    }

    /// <summary>
    /// Clones the template item and names the clone after the soldier icon so that OnCenter can
    /// find it in _itemDic. It also appends the clone to _voList, so the call order must match
    /// SoldierVO.Index.
    /// </summary>
    private void AddSelectItem(SoldierVO vo, bool isSelect)
    {
        GameObject obj = GameObject.Instantiate(Trans[SelectItem].gameObject);
        obj.name = vo.BaseData.Icon;
        obj.transform.parent = Trans[SelectGrid].transform;
        obj.transform.localPosition = obj.transform.position;
        obj.transform.localScale = Vector3.one;
        obj.SetActive(true);
        TrainSelectItem item = ComUtil.GetSafeComponent<TrainSelectItem>(obj);
        item.InitView(vo, isSelect);
        _itemDic.Add(obj.name, item);
        _voList.Add(item);
    }


    /// <summary>
    /// Stores the soldier, then refreshes each section. UpdateSlider runs before UpdateResView
    /// because the costs use _sliderNum, and UpdateResView greys buttons through UpdateButton using
    /// the same lock flag that UpdateLockView reads.
    /// </summary>
    public void UpdateView(SoldierVO vo)
    {
        _selectVO = vo;
        UpdateSlider();
        UpdateOwn();
        UpdateBase();
        UpdateAttribute();
        UpdateSkillView();
        UpdateResView();
        UpdateLockView();
    }

    /// <summary>
    /// Replaces the building data and recomputes only the cap, the quantity and the count label.
    /// Costs are not refreshed here.
    /// </summary>
    public void UpdateTrainBase(TrainBase baseData)
    {
        _trainBase = baseData;
        UpdateSlider();
    }

    /// <summary>
    /// Starts the quantity at the cap with the slider at full.
    /// </summary>
    private void InitSlider()
    {
        UpdateTrainMax();
        _sliderNum = _sliderNumMax;
        Trans[Slider].sliderValue = _sliderNum * 1f / _sliderNumMax;
    }

    /// <summary>
    /// Recomputes the cap from _trainBase, clamps the current quantity into it, and shows the
    /// count.
    /// </summary>
    private void UpdateSlider()
    {
        UpdateTrainMax();
        UpdateSliderValue();
        Trans[NumLabel].text = DataUtil.NumberFormat(_sliderNum);
    }

    /// <summary>
    /// For traps the cap is the lesser of the remaining trap space and the per-batch limit. For
    /// example, TrainTrapMax 500, TrainTrapTotal 450 and TrainNumMax 100 give min(50, 100) = 50.
    /// Other types use the batch limit alone. A full trap store gives 0 or less, which
    /// UpdateSliderValue handles.
    /// </summary>
    private void UpdateTrainMax()
    {
        if (_trainBase.Type == SoldierType.Trap)
        {
            int trainNum = _trainBase.TrainTrapMax - _trainBase.TrainTrapTotal;
            _sliderNumMax = trainNum < _trainBase.TrainNumMax ? trainNum : _trainBase.TrainNumMax;
        }
        else
        {
            _sliderNumMax = _trainBase.TrainNumMax;
        }
    }

    /// <summary>
    /// With no room, the quantity drops to 0, the cap is set to 1 so the division below stays
    /// finite, and both the slider and the thumb collider are disabled. They are re-enabled once
    /// room returns.
    /// </summary>
    private void UpdateSliderValue()
    {
        if (_sliderNumMax <= 0)
        {
            _sliderNum = 0;
            _sliderNumMax = 1;
            if (Trans[Slider].slider.enabled)
            {
                Trans[Slider].slider.enabled = false;
                Trans[Thumb].boxcollider.enabled = false;
            }
        }
        else
        {
            if (!Trans[Slider].slider.enabled)
            {
                Trans[Slider].slider.enabled = true;
                Trans[Thumb].boxcollider.enabled = true;
            }
        }
        // A count of 0 is reset to the maximum while the slider is enabled; a count above a lowered
        // maximum is clamped down to it.
        _sliderNum = _sliderNum == 0 && Trans[Slider].slider.enabled ? _sliderNumMax : (_sliderNum > _sliderNumMax ? _sliderNumMax : _sliderNum);
        // For example, 0 of the forced cap 1 leaves the slider at 0.
        Trans[Slider].sliderValue = _sliderNum * 1f / _sliderNumMax;
    }

    /// <summary>
    /// _ownText is set in InitView, so this expects InitView to have run first.
    /// </summary>
    public void UpdateOwn()
    {
        //拥有
        Trans[OwnLabel].text = string.Format("{0}:{1}", _ownText, DataUtil.NumberFormat(_selectVO.OwnNum));
    }

    private void UpdateBase()
    {
        //单兵等级
        Trans[LevelLabel].text = _selectVO.BaseData.Level.ToString();
        //单兵名称
        Trans[NameLabel].text = UIUtil.XLAT(_selectVO.BaseData.Name, true, false);
        //单兵战力
        Trans[PowerLabel].text = _selectVO.BaseData.Power.ToString();
    }

    /// <summary>
    /// A stat row is shown only when both its value and its maximum are non-zero, which also keeps
    /// the fill division defined. Fill is value over max, so attack 60 of 80 gives 0.75. Reposition
    /// re-lays the grid after rows are shown or hidden.
    /// </summary>
    private void UpdateAttribute()
    {
        SoldierAttribute attribute = _selectVO.Attribute;
        //攻击
        Trans[Attack].activeSelf = attribute.Attack != 0 && attribute.AttackMax != 0;
        if (Trans[Attack].activeSelf)
        {
            Trans[AttackLabel].text = attribute.Attack.ToString();
            Trans[AttackSprite].sprite.fillAmount = attribute.Attack * 1f / attribute.AttackMax;
        }
        //防御
        Trans[Defense].activeSelf = attribute.Defense != 0 && attribute.DefenseMax != 0;
        if (Trans[Defense].activeSelf)
        {
            Trans[DefenseLabel].text = attribute.Defense.ToString();
            Trans[DefenseSprite].sprite.fillAmount = attribute.Defense * 1f / attribute.DefenseMax;
        }
        //生命
        Trans[Health].activeSelf = attribute.Health != 0 && attribute.HealthMax != 0;
        if (Trans[Health].activeSelf)
        {
            Trans[HealthLabel].text = attribute.Health.ToString();
            Trans[HealthSprite].sprite.fillAmount = attribute.Health * 1f / attribute.HealthMax;
        }
        Trans[AttributeGrid].grid.Reposition();
    }

    /// <summary>
    /// Returns the previous rows to the UI pool before taking one pooled copy of the template per
    /// skill, placing row i at y = -i * cellHeight. Rows therefore do not pile up across soldier
    /// changes.
    /// </summary>
    private void UpdateSkillView()
    {
        for (int i = 0; i < _skillList.Count; i++)
        {
            SingletonMB<PoolMgr>.Instance.ReleasePool(_skillList[i], PoolType.UI);
        }
        _skillList.Clear();
        List<SoldierSkill> skillList = _selectVO.SkillList;
        for (int i = 0; i < skillList.Count; i++)
        {
            GameObject obj = SingletonMB<PoolMgr>.Instance.InitPool(Trans[SkillItem].gameObject, PoolType.UI);
            ComUtil.AttachIdentity(Trans[SkillGrid].transform, obj.transform);
            obj.transform.localPosition = new Vector3(0, -i * Trans[SkillGrid].grid.cellHeight, 0);
            TrainSkillItem skillItem = ComUtil.GetSafeComponent<TrainSkillItem>(obj);
            skillItem.InitView(skillList[i]);
            _skillList.Add(obj);
        }
    }

    /// <summary>
    /// Acts only when the cost table has exactly four entries, and reads Food, Wood, Iron and
    /// Silver by key. If all costs are zero, training is marked impossible and the method returns
    /// before labels, time or buttons change. Otherwise gold restarts at 0 and gains each
    /// shortfall's price, then the time price.
    /// </summary>
    private void UpdateResView()
    {
        Dictionary<ItemBaseType, int> dict = _selectVO.NeedItemDict;
        if (dict.Count == 4)
        {
            _gold = 0;

            _foodNeed = dict[ItemBaseType.Food];
            _woodNeed = dict[ItemBaseType.Wood];
            _ironNeed = dict[ItemBaseType.Iron];
            _silverNeed = dict[ItemBaseType.Silver];

            if (_foodNeed == 0 && _woodNeed == 0 && _ironNeed == 0 && _silverNeed == 0)
            {
                _isTrainEnough = false;
                return;
            }

            bool isFood = false;
            bool isWood = false;
            bool isIron = false;
            bool isSilver = false;

            SetResView(Trans[FoodLabel], Trans[FoodSupply], _foodNeed, _trainBase.FoodNum, ref isFood, ref _gold);
            SetResView(Trans[WoodLabel], Trans[WoodSupply], _woodNeed, _trainBase.WoodNum, ref isWood, ref _gold);
            SetResView(Trans[IronLabel], Trans[IronSupply], _ironNeed, _trainBase.IronNum, ref isIron, ref _gold);
            SetResView(Trans[SilverLabel], Trans[SilverSupply], _silverNeed, _trainBase.SilverNum, ref isSilver, ref _gold);
            _isTrainEnough = isFood && isWood && isIron && isSilver;

            // Time is per-unit time times quantity, divided by one plus the speed bonuses, with
            // TrainSpeedUp counted in ten-thousandths. For example, 20 s per unit, 10 units,
            // TrainSpeedUp 5000 and WorkerPlusSpeed 0 give ceil(200 / 1.5) = 134 s.
            int time = Mathf.CeilToInt(_selectVO.BaseData.TrainTime * _sliderNum / (1f + _trainBase.TrainSpeedUp * 0.0001f + _trainBase.WorkerPlusSpeed));
            _gold += Singleton<Helper>.Instance.GetTimeExchangeGoldCoin(time);
            UpdateButton(Mathf.CeilToInt(_gold), time);
        }
    }

    /// <summary>
    /// Cost is quantity times per-unit need. For example, 5 units at 120 food against 400 held
    /// needs 600, so the label turns red, the supply button appears, and the missing 200 are priced
    /// through GetSilverExchangeGoldCoin. That same call prices all four resources.
    /// </summary>
    private void SetResView(UITransform label, UITransform supply, int needNum, int haveNum, ref bool isEnough, ref float gold)
    {
        int curNum = _sliderNum * needNum;
        isEnough = curNum <= haveNum;
        label.text = DataUtil.NumberFormatShort(curNum);
        SetResViewState(label, supply, isEnough);
        if (isEnough == false)
        {
            gold += Singleton<Helper>.Instance.GetSilverExchangeGoldCoin(curNum - haveNum);
        }
    }

    /// <summary>
    /// The red count and the visible supply button always appear together, both keyed on isEnough.
    /// </summary>
    private void SetResViewState(UITransform num, UITransform supply, bool isEnough)
    {
        num.color = isEnough ? ConstColor.LightYellow : ConstColor.LightRed;
        supply.activeSelf = !isEnough;
    }

    /// <summary>
    /// Reloads the soldier picture on every call and swaps its shader. A locked soldier gets the
    /// gray shader, hidden cost controls and the lock description; otherwise the normal coloured
    /// shader is used and the cost controls are shown.
    /// </summary>
    private void UpdateLockView()
    {
        Trans[Picture].texture.mainTexture = Singleton<ResourceMgr>.Instance.Load<Texture>("Prefabs/UI/Soldier/" + _selectVO.BaseData.Picture, LoadType.Resources);
        if (_selectVO.BaseData.IsLock)
        {
            Trans[UnLock].activeSelf = false;
            Trans[Lock].activeSelf = true;
            Trans[LockLabel].text = UIUtil.XLAT(_selectVO.BaseData.LockDesc, false, false);
            Trans[Picture].texture.shader = Shader.Find("Sprites/DirectGray");
        }
        else
        {
            Trans[Lock].activeSelf = false;
            Trans[UnLock].activeSelf = true;
            Trans[Picture].texture.shader = Shader.Find("Unlit/Transparent Colored");
        }
    }

    /// <summary>
    /// 更新按钮显示
    /// </summary>
    /// <param name="gold">金币需求</param>
    /// <param name="time">时间需求</param>
    private void UpdateButton(int gold, int time)
    {
        //立即训练
        if (_selectVO.BaseData.IsLock)
        {
            // A locked soldier greys both buttons and shows zero gold and time, whatever figures
            // were passed in.
            UIUtil.SetButtonGray(Trans[ImmediatelyButton], true);
            UIUtil.SetButtonGray(Trans[ConfirmButton], true);
            UpdateGold(0);
            UpdateTime(0);
        }
        else
        {
            // The instant button stays active even when gold is short; only its label turns red
            // when the player's gold is below the cost. The normal button greys when resources are
            // short.
            UIUtil.SetButtonGray(Trans[ImmediatelyButton], false);
            UIUtil.SetButtonGray(Trans[ConfirmButton], !_isTrainEnough);
            Trans[GoldLabel].color = Singleton<UserDataMgr>.Instance.GetItemInfo(ItemBaseType.Gold) < gold ? Color.red : Color.white;
            UpdateTime(time);
            UpdateGold(gold);
        }
    }

    private void UpdateTime(int time)
    {
        Trans[TimeLabel].text = UIUtil.GetBoldBBCodeString(DataUtil.SecondsFormat(time));
        UIUtil.SetSpriteLabelCenter(Trans[Time], Trans[TimeLabel]);
    }

    private void UpdateGold(float goldNum)
    {
        // Rounds up, so a float total of 12.2 shows as 13.
        Trans[GoldLabel].text = UIUtil.GetBoldBBCodeString(DataUtil.NumberFormat(Mathf.CeilToInt(goldNum)));
        UIUtil.SetSpriteLabelCenter(Trans[Gold], Trans[GoldLabel]);
    }

    /// <summary>
    /// 打开快速购买界面
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="data"></param>
    private void OpenQuickBuyView(GameObject obj, int data)
    {
        // Rejects ints that are not ItemBaseType values, then maps the base type to the matching
        // sub type for the quick-buy request. The request carries the player's stock and the
        // quantity-scaled need, and nothing opens if the cost table lacks that resource.
        if (!System.Enum.IsDefined(typeof(ItemBaseType), data))
        {
            Debuger.LogError($"OpenQuickBuyView data:{data} is not defined in ItemBaseType!");
            return;
        }
        ItemBaseType itemType = (ItemBaseType)data;
        ItemSubType subType = ItemSubType.unDefined;
        switch (itemType)
        {
            case ItemBaseType.Food:
                subType = ItemSubType.Food;
                break;
            case ItemBaseType.Wood:
                subType = ItemSubType.Wood;
                break;
            case ItemBaseType.Iron:
                subType = ItemSubType.Iron;
                break;
            case ItemBaseType.Silver:
                subType = ItemSubType.Silver;
                break;
            // Any other defined base type, such as gold, leaves the sub type as unDefined.
            default:
                break;
        }
        QuickBuyMsgBody body = new QuickBuyMsgBody((int)subType, false);
        int ownNum = Singleton<UserDataMgr>.Instance.GetItemInfo((ItemBaseType)data);
        Dictionary<ItemBaseType, int> dict = _selectVO.NeedItemDict;
        if (dict != null && dict.ContainsKey(itemType))
        {
            // For example, 10 units at 50 iron each requests 500.
            int needNum = _sliderNum * dict[itemType];
            body.ownNum = ownNum;
            body.needNum = needNum;
            AppFacade.Instance.SendNotification("open_quickbuyuse_window", body);
        }
        else
        {
            Debuger.LogError($"OpenQuickBuyView dict is null or does not have key:{itemType} !");
        }
    }

    #endregion
}
