/*
 * Drives the full-screen panel for constructing, upgrading or removing a building. It fills the
 * description, demand and worker-slider views from an UpgradeVO and turns button clicks into
 * broadcast events that carry the chosen worker count. InitView must run before the Immediately
 * and Confirm handlers, because they read vo; later UpdateView calls refresh the same panel and
 * reuse its demand items. The slider, the plus and minus buttons and OnSliderChange share
 * _sliderNum and its bounds. Each slider change recomputes build time and gold cost in
 * UpdateButtonView. Back and Close set a flag that OnPreClose reports with the PreClose event.
 */
using UnityEngine;
using System.Collections.Generic;

public class UpgradeWindow : UIFullScreen
{
	#region CONST
	/// <summary>
	/// Child-node paths registered with Trans in OnInit; every later Trans[...] lookup uses one of
	/// these as its key.
	/// </summary>
	private const string BackButton = "Top/BackButton";
	private const string CloseButton = "Top/CloseButton";
	private const string NameLabel = "Top/NameLabel";

	private const string LevelLabel = "Level/Label";
	private const string DescriptionGrid = "Description/DescriptionScroll/DescriptionGrid";
	private const string DescriptionItem = "Description/DescriptionScroll/DescriptionGrid/DescriptionItem";
	private const string DemandGrid = "Demand/DemandScroll/DemandGrid";
	private const string DemandItem = "Demand/DemandScroll/DemandGrid/DemandItem";
	private const string Slider = "Worker/Slider";
	private const string DecreaseBtn = "Worker/Slider/DecBtn";
	private const string IncreaseBtn = "Worker/Slider/IncBtn";
	private const string LowerLimitLabel = "Worker/Slider/LowerLimitNum/Label";
	private const string DispatchLabel = "Worker/Slider/DispatchNum/Label";
	private const string UnEnough = "Worker/UnEnough";
	private const string GoToBtn = "Worker/UnEnough/GoToBtn";
	private const string GoToLabel = "Worker/UnEnough/GoToBtn/Label";
	private const string UnEnoughLabel = "Worker/UnEnough/Label";
	private const string ImmediatelyButton = "ImmediatelyButton";
	private const string ImmediatelyLabel = "ImmediatelyButton/ImmediatelyLabel";
	private const string Gold = "ImmediatelyButton/Gold";
	private const string GoldLabel = "ImmediatelyButton/Gold/GoldLabel";
	private const string ConfirmButton = "ConfirmButton";
	private const string ConfirmLabel = "ConfirmButton/ConfirmLabel";
	private const string NeedTime = "ConfirmButton/NeedTime";
	private const string TimeLabel = "ConfirmButton/NeedTime/TimeLabel";

    /// <summary>
    /// Event names broadcast to listeners. The Construct and Upgrade variants carry the chosen
    /// worker count as an int; the Remove variants carry nothing.
    /// </summary>
    public const string ImmediatelyConstruct = "ImmediatelyConstruct";
    public const string ImmediatelyUpgrade = "ImmediatelyUpgrade";
    public const string ImmediatelyRemove = "ImmediatelyRemove";

    public const string ConfirmConstruct = "ConfirmConstruct";
    public const string ConfirmUpgrade = "ConfirmUpgrade";
    public const string ConfirmRemove = "ConfirmRemove";

    /// <summary>
    /// Both are broadcast with no payload; the window itself does not close on either.
    /// </summary>
    public const string BackBtnClick = "BackBtnClick";
    public const string GoToBtnClick = "GoToBtnClick";
	#endregion

	#region DATA
    /// <summary>
    /// Set by InitView and UpdateView and read by every view update; UpdateButtonView returns early
    /// while it is still null.
    /// </summary>
    private UpgradeVO vo;

    /// <summary>
    /// Demand rows are kept for the window's lifetime: refreshes reuse them and hide the surplus
    /// rather than destroying them.
    /// </summary>
    public List<DemandItem> itemList = new List<DemandItem>();
    /// <summary>
    /// Description rows come from the UI object pool and are released back to it at the start of
    /// each UpdateDescriptionView.
    /// </summary>
    public List<DescriptionItem> attrList = new List<DescriptionItem>();

    /// <summary>
    /// Reported by OnPreClose: true after Close and by default, false after Back.
    /// </summary>
    bool _isClose = true;

    /// <summary>
    /// Worker count chosen on the slider, kept within [_sliderNumMin, _sliderNumMax]; the slider's
    /// 0..1 value is _sliderNum / _sliderNumMax.
    /// </summary>
    private int _sliderNum = 1;
    private int _sliderNumMin = 0;
    private int _sliderNumMax = 1;

    /// <summary>
    /// Gold for the immediate action, recomputed by UpdateButtonView and compared with vo.OwnGold
    /// when the Immediately button is clicked.
    /// </summary>
    private int _needGold = 0;

    #endregion 

    #region METHODS

    protected override void OnInit()
    {
        // Registers every path so the handler bindings below and all later lookups can index Trans
        // by it.
        Trans.Init(new string[] {
            BackButton,
            CloseButton,
            NameLabel,
            LevelLabel,
            DescriptionGrid,
            UpgradeWindow.DescriptionItem,
            DemandGrid,
            UpgradeWindow.DemandItem,
            Slider,
            DecreaseBtn,
            IncreaseBtn,
            LowerLimitLabel,
            DispatchLabel,
            UnEnough,
            GoToBtn,
            GoToLabel,
            UnEnoughLabel,
            ImmediatelyButton,
            ImmediatelyLabel,
            Gold,
            GoldLabel,
            ConfirmButton,
            ConfirmLabel,
            NeedTime,
            TimeLabel
        });
        
        Trans[BackButton].onClick = OnBackBtnClick;
        Trans[CloseButton].onClick = OnCloseBtnClick;
        Trans[GoToBtn].onClick = OnGoToBtnClick;
        Trans[ImmediatelyButton].onClick = OnImmediatelyButtonClick;
        Trans[ConfirmButton].onClick = OnConfirmButtonClick;
        Trans[Slider].sliderOnChange = OnSliderChange;
        Trans[IncreaseBtn].onClick = OnIncBtnClick;
        Trans[DecreaseBtn].onClick = OnDecBtnClick;
    }

    public override void OnPreClose()
    {
        // Listeners receive _isClose, so they can tell a Back return (false) from a Close
        // dismissal (true).
        this.Broadcast(PreClose, _isClose);
    }

    public override void OnBackBtnClick()
    {
        // Marks this as a return rather than a dismissal, so a later OnPreClose reports false;
        // only BackBtnClick is broadcast here, not the base close.
        _isClose = false;
        Broadcast(BackBtnClick);
    }
    public override void OnCloseBtnClick()
    {
        _isClose = true;
        base.OnCloseBtnClick();
    }

    void OnGoToBtnClick()
    {
        Broadcast(GoToBtnClick);
    }

    void OnDecBtnClick()
    {
        // Steps down one worker but never below the minimum, then moves the slider to match, e.g.
        // 3 of a maximum of 4 gives 0.75.
        if (_sliderNum > _sliderNumMin)
        {
            --_sliderNum;
            Trans[Slider].sliderValue = _sliderNum * 1f / _sliderNumMax;
        }
    }
    void OnIncBtnClick()
    {
        if (_sliderNum < _sliderNumMax)
        {
            ++_sliderNum;
            Trans[Slider].sliderValue = _sliderNum * 1f / _sliderNumMax;
        }
    }
    void OnSliderChange()
    {
        // Converts the slider position back to a worker count, e.g. value 0.6 with a maximum of 4
        // gives RoundToInt(2.4) = 2.
        _sliderNum = Mathf.RoundToInt(Trans[Slider].sliderValue * _sliderNumMax);
        // Snaps back up to the minimum, e.g. minimum 2 and a rounded count of 1 becomes 2 and the
        // slider is reset to 2/4 = 0.5.
        if (_sliderNum < _sliderNumMin)
        {
            _sliderNum = _sliderNumMin;
            Trans[Slider].sliderValue = _sliderNum * 1f / _sliderNumMax;
        }
        if (_sliderNum > _sliderNumMax)
        {
            _sliderNum = _sliderNumMax;
            Trans[Slider].sliderValue = 1;
        }
        // Refreshes the count labels first, then build time, gold cost and button states for the
        // new count.
        UpdateSliderView();
        UpdateButtonView();
    }
    void OnImmediatelyButtonClick()
    {
        // The gold check comes before the state check and covers all three states, so a shortfall
        // opens the recharge gift window instead of broadcasting any event.
        if (vo.OwnGold < _needGold)
        {
            AppFacade.Instance.SendNotification("show_recharge_gift_window");
        }
        else if (vo.State == BuildOperationType.Construct)
            this.Broadcast(ImmediatelyConstruct, _sliderNum);
        else if (vo.State == BuildOperationType.Upgrade)
            this.Broadcast(ImmediatelyUpgrade, _sliderNum);
        else if (vo.State == BuildOperationType.Remove)
            Broadcast(ImmediatelyRemove);
    }
    void OnConfirmButtonClick()
    {
        // Confirm does not check gold; a State other than the three listed broadcasts nothing.
        if (vo.State == BuildOperationType.Construct)
            this.Broadcast(ConfirmConstruct, _sliderNum);
        else if (vo.State == BuildOperationType.Upgrade)
            this.Broadcast(ConfirmUpgrade, _sliderNum);
        else if (vo.State == BuildOperationType.Remove)
            Broadcast(ConfirmRemove);
    }
    #region PUBLIC
    public void InitView(UpgradeVO vo)
    {
        // vo is stored first because every Init step below reads it.
        this.vo = vo;
        InitBackBtn();
        InitDescriptionView();
        InitDemandItemView();
        InitSliderView();
        InitButtonView();
    }
    /// <summary>
    /// Unlike InitView, this leaves the back button, title and button captions as they are and
    /// reuses existing demand rows; the slider is reset to WorkerMax through InitSliderView.
    /// </summary>
    public void UpdateView(UpgradeVO vo)
    {
        this.vo = vo;
        UpdateDescriptionView();
        UpdateDemandView();
        InitSliderView();
        UpdateButtonView();
    }
    #endregion

    #region PRIVATE
    void InitBackBtn()
    {
        // The back button is hidden for Upgrade and shown for Construct and Remove.
        Trans[BackButton].activeSelf = vo.State == BuildOperationType.Upgrade ? false : true;
    }
    void InitDescriptionView()
    {
        SetTitleName(NameLabel, vo.BuildName);
        UpdateDescriptionView();
    }
    public void UpdateDescriptionView()
    {
        // Construct shows the building name with its level; Upgrade and Remove show the next-level
        // caption instead.
        if (vo.State == BuildOperationType.Construct)
        {
            Trans[LevelLabel].text = string.Format("{0} {1}{2}", UIUtil.XLAT(vo.BuildName), UIUtil.XLAT("Lv"), vo.Level);
        }
        else if (vo.State == BuildOperationType.Upgrade || vo.State == BuildOperationType.Remove)
        {
            Trans[LevelLabel].text = string.Format("{0} {1}", UIUtil.XLAT("NextLevel"), vo.Level);
        }

        // Releases the previous rows to the pool before rebuilding, so rows from an earlier
        // refresh are not left in the grid.
        if (attrList.Count > 0)
        {
            for (int i = 0; i < attrList.Count; i++)
            {
                SingletonMB<SoltaTo.ObjectPool.PoolMgr>.Instance.ReleasePool(attrList[i].gameObject, SoltaTo.ObjectPool.PoolType.UI);
            }
            attrList.Clear();
        }

        List<string> list = vo.AttributeList;
        for (int i = 0; i < list.Count; i++)
        {
            // Each row is a pooled copy of the DescriptionItem template, attached under the grid
            // with an identity transform.
            GameObject item = SingletonMB<SoltaTo.ObjectPool.PoolMgr>.Instance.InitPool(Trans[DescriptionItem].gameObject, SoltaTo.ObjectPool.PoolType.UI);
            ComUtil.AttachIdentity(Trans[DescriptionGrid].transform, item.transform);
            DescriptionItem attr = ComUtil.GetSafeComponent<DescriptionItem>(item);
            attr.InitView(vo.AttributeList[i]);
            attrList.Add(attr);

        }
        // Lays out the grid once, after all rows are attached.
        Trans[DescriptionGrid].grid.Reposition();
    }
    public void InitDemandItemView()
    {
        // Appends to itemList without clearing it, so it builds the first set of rows; later
        // refreshes go through UpdateDemandView.
        List<DemandItemVO> itemVOList = vo.DemandList;
        for (int i = 0; i < itemVOList.Count; i++)
        {
            GameObject item = Instantiate(Trans[DemandItem].gameObject) as GameObject;
            item.name = itemVOList[i].Icon;
            item.transform.parent = Trans[DemandGrid].transform;
            item.transform.localPosition = item.transform.position;
            item.transform.localScale = Vector3.one;
            // Each clone is activated explicitly, and a DemandItem component is added when the
            // clone has none.
            item.SetActive(true);
            DemandItem demandItem = item.GetComponent<DemandItem>();
            if(demandItem == null)
                demandItem = item.AddComponent<DemandItem>();
            demandItem.InitView(itemVOList[i]);
            itemList.Add(demandItem);
        }
        Trans[DemandGrid].grid.Reposition();
    }
    public void UpdateDemandView()
    {
        // More rows than demands: e.g. 5 rows and 3 demands reinitialize rows 0 to 2 and hide rows
        // 3 and 4.
        if (itemList.Count > vo.DemandList.Count)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                if (i < vo.DemandList.Count)
                {
                    itemList[i].gameObject.SetActive(true);
                    itemList[i].InitView(vo.DemandList[i]);
                }
                else
               	    itemList[i].gameObject.SetActive(false);
            }
        }
        else
        {
            // Demands equal or exceed rows: e.g. 2 rows and 4 demands reuse rows 0 and 1 and clone
            // two new rows.
            for (int i = 0; i < vo.DemandList.Count; i++)
            {
                if (i < itemList.Count)
                {
                    itemList[i].gameObject.SetActive(true);
                    itemList[i].InitView(vo.DemandList[i]);
                }
                else
                {
                    GameObject item = Instantiate(Trans[DemandItem].gameObject) as GameObject;
                    item.name = vo.DemandList[i].Icon;
                    item.transform.parent = Trans[DemandGrid].transform;
                    item.transform.localPosition = item.transform.position;
                    item.transform.localScale = Vector3.one;
                    item.SetActive(true);
                    DemandItem demandItem = item.GetComponent<DemandItem>();
                    if (demandItem == null)
                        demandItem = item.AddComponent<DemandItem>();
                    demandItem.InitView(vo.DemandList[i]);
                    itemList.Add(demandItem);
                }
            }
        }
        Trans[DemandGrid].grid.Reposition();
    }
    /// <summary>
    /// Remove needs no workers, so both the slider and the not-enough panel are hidden.
    /// </summary>
    public void InitSliderView()
    {
        if (vo.State == BuildOperationType.Remove)
        {
            Trans[Slider].activeSelf = false;
            Trans[UnEnough].activeSelf = false;
        }
        else
        {
            _sliderNumMin = vo.WorkerMin;
            _sliderNumMax = vo.WorkerMax;
            // Starts at the largest available worker count.
            _sliderNum = vo.WorkerMax;
            // When available workers are below the minimum, the slider gives way to the not-enough
            // panel, e.g. 1 available and 3 required shows 1/3 and a Go button.
            if (_sliderNum < _sliderNumMin)
            {
                Trans[Slider].activeSelf = false;
                Trans[UnEnough].activeSelf = true;
                Trans[UnEnoughLabel].text = string.Format("{0}: [D25555]{1}[-]/{2}\n{3}?", UIUtil.XLAT("WorkerTips01"), _sliderNum, _sliderNumMin, UIUtil.XLAT("WorkerTips02"));
                Trans[GoToLabel].text = UIUtil.XLAT("Go", true);
            }
            else
            {
                Trans[Slider].activeSelf = true;
                Trans[UnEnough].activeSelf = false;
                // Sets 0 directly instead of dividing by a zero maximum.
                if (vo.WorkerMax == 0)
                    Trans[Slider].sliderValue = 0;
                else
                    Trans[Slider].sliderValue = _sliderNum * 1f / _sliderNumMax;
                UpdateSliderView();
            }
        }
    }
    public void UpdateSliderView()
    {
        Trans[LowerLimitLabel].text = _sliderNumMin.ToString();
        // The lower-limit number turns red only when the chosen count is below WorkerMin.
        Trans[LowerLimitLabel].color = vo.WorkerMin > _sliderNum ? ConstColor.LightRed : ConstColor.LightGreen;
        Trans[DispatchLabel].text = _sliderNum.ToString();
    }
    void InitButtonView()
    {
        if (vo.State == BuildOperationType.Construct)
        {
            Trans[ImmediatelyLabel].text = UIUtil.XLAT("AtOnceBuild", true, true);
            Trans[ConfirmLabel].text = UIUtil.XLAT("Build", true, true);
        }
        else if (vo.State == BuildOperationType.Upgrade)
        {
            Trans[ImmediatelyLabel].text = UIUtil.XLAT("AtOnceUpgrade", true, true);
            Trans[ConfirmLabel].text = UIUtil.XLAT("Upgrade", true, true);
        }
        else if (vo.State == BuildOperationType.Remove)
        {
            Trans[ImmediatelyLabel].text = UIUtil.XLAT("AtOnceRemove", true, true);
            Trans[ConfirmLabel].text = UIUtil.XLAT("Remove", true, true);
        }

        UpdateButtonView();
    }
    public void UpdateButtonView()
    {
        if (vo == null) return;

        if (vo.State != BuildOperationType.Remove)
        {
        	// Build time in whole units, rounded up: e.g. BuildValue 1000, 3 workers, speed 10 and
        	// assist 1 gives ceil(33.3) = 34; zero workers gives 0. Remove keeps vo.BuildTime
        	// unchanged.
        	vo.BuildTime = _sliderNum == 0? 0: Mathf.CeilToInt(vo.BuildValue * 1f / (_sliderNum * vo.WorkerBuildSpeed) * vo.BuildValueAssist);
        }
        SetTimeCenter(vo.BuildTime);
        // Total gold is the base NeedGold plus the gold that buys off the build time, rounded up.
        _needGold = Mathf.CeilToInt(vo.NeedGold + Singleton<Helper>.Instance.GetTimeExchangeGoldCoin(vo.BuildTime));
        // Immediate requires enough buildings and items, no lock and WorkerMax at least WorkerMin;
        // Confirm instead needs IsEnough and the same worker condition.
        bool immediatelyDisable = !(vo.IsBuildEnough && vo.IsItemEnough && (!vo.IsLock) && !(vo.WorkerMax < vo.WorkerMin));
        UIUtil.SetButtonGray(Trans[ConfirmButton], !(vo.IsEnough && !(vo.WorkerMax < vo.WorkerMin)));
        UIUtil.SetButtonGray(Trans[ImmediatelyButton], immediatelyDisable);

        // Gold text is red whenever gold is short, even if the button is also grayed; when
        // affordable it is gray or white according to the button state.
        if (vo.OwnGold >= _needGold)
        {
            Trans[GoldLabel].color = immediatelyDisable ? Color.gray : Color.white;
        }
        else
        {
            Trans[GoldLabel].color = Color.red;
        }
        SetGoldCenter(_needGold);
    }
    /// <summary>
    /// Grays both buttons without touching vo or _needGold; a later UpdateButtonView recomputes
    /// their state.
    /// </summary>
    public void LockButton()
    {
        UIUtil.SetButtonGray(Trans[ConfirmButton], true);
        UIUtil.SetButtonGray(Trans[ImmediatelyButton], true);
    }
    void SetGoldCenter(float goldNum)
    {
        // Rounds up again, formats the number and recentres the gold icon with the label.
        Trans[GoldLabel].text = UIUtil.GetBoldBBCodeString(DataUtil.NumberFormat(Mathf.CeilToInt(goldNum)));
        UIUtil.SetSpriteLabelCenter(Trans[Gold], Trans[GoldLabel]);
    }
    void SetTimeCenter(int time)
    {
        Trans[TimeLabel].text = DataUtil.SecondsFormat(time);
        UIUtil.SetSpriteLabelCenter(Trans[NeedTime], Trans[TimeLabel]);
    }
    #endregion
    #endregion
}
