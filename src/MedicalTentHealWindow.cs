/*
 * Shows the hospital screen for wounded soldiers and turns its buttons into window events for a
 * parent to handle. InitWindow must run first, because it stores the heal capacity and fetches the
 * MedicalTentProxy whose dictionary drives every label, button state and list row. CreateItems
 * builds one MedicalTentItemView row per dictionary entry. UpdateView redraws counts, costs, time,
 * button states and the gold price from the proxy's current selections. Each row reaches the rest
 * of the program only through global events tagged with its soldier ID, both to report input and
 * to receive new numbers, slider positions and totals.
 */
using UnityEngine;
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using SoltaTo.ObjectPool;

public class MedicalTentHealWindow : UIFullScreen
{
    #region Const_Field

    /// <summary>
    /// Paths of child widgets relative to this window, used as keys into Trans; NO_HURT_LABEL and
    /// no_hurt_soldier_lbl name the same child.
    /// </summary>
    const string CLOSE_BUTTON = "Top/CloseButton";
    const string TITLE_LBL = "Top/NameLabel";
    const string HEAL_BUTTON = "Bottom/ButtonHeal";
    const string SELECT_BUTTON = "Bottom/ButtonAll";
    const string HEAL_AT_ONCE_BUTTON = "Bottom/ButtonHealAtOnce";
    const string GRID = "ScrollView/Grid";
    const string SCROLL_VIEW = "ScrollView";
    const string ITEM_SOLDIER = "ScrollView/Grid/ItemSoldier";
    const string HURT_STATIC_LABEL = "Top/ContainerHurtStatic/LabelNumStatic";

    const string CON_FOOD_LABEL = "Bottom/SpriteConResBG/ContainerConRes/FoodSprite/ConFoodLabel";
    const string CON_WOOD_LABEL = "Bottom/SpriteConResBG/ContainerConRes/WoodSprite/ConWoodLabel";
    const string CON_IRON_LABEL = "Bottom/SpriteConResBG/ContainerConRes/IronSprite/ConIronLabel";
    const string CON_SILVER_LABEL = "Bottom/SpriteConResBG/ContainerConRes/SilverSprite/ConSilverLabel";
    const string NEEDED_TIME_LABEL = "Bottom/LabelNeededTime";

    const string GOLD_ICON_NUM_LABEL = "Bottom/ButtonHealAtOnce/LabelGoldIconNum";
    const string NO_HURT_LABEL = "LabelNoHurt";

    const string all_btn_lbl = "Bottom/ButtonAll/LabelAll";
    const string heal_instant_lbl = "Bottom/ButtonHealAtOnce/LabelHealAtOnce";
    const string heal_lbl = "Bottom/ButtonHeal/LabelHeal";
    const string no_hurt_soldier_lbl = "LabelNoHurt";
    const string chosen_lbl = "Bottom/SpriteConResBG/LabelHealDesc";
    #endregion

    #region Private_Field

    /// <summary>
    /// Null until InitWindow runs, so CreateItems and every Update method depend on InitWindow
    /// having been called.
    /// </summary>
    private MedicalTentProxy medicalTentProxy;
    /// <summary>
    /// Every row CreateItems adds to the grid; RemoveItem and OnPreClose destroy rows through this
    /// list.
    /// </summary>
    private List<GameObject> itemsLst = new List<GameObject>();
    /// <summary>
    /// Stays -1 until InitWindow copies TopLimt; both heal buttons compare the selected total
    /// against it.
    /// </summary>
    private int healTopLimit = -1; //治疗容量,即当前spritual等级可以治疗士兵的总数
    /// <summary>
    /// Set by UpdateConResView to whether the player's stock covers that resource's cost for the
    /// current selection; read by UpdateHealBtnState and UpdateNeededGoldCoinLabel.
    /// </summary>
    bool bFoodEnough;
    bool bWoodEnough;
    bool bIronEnough;
    bool bSilverEnough;
    #endregion

    #region Public_Field

    //Window Event
    public const string CLOSE = "close";
    /// <summary>
    /// Event names passed to Broadcast: four come from button clicks, and CHANGE_GOLD_NUM carries
    /// the computed gold price.
    /// </summary>
    public const string HEAL = "heal";
    public const string SELECT = "select";
    public const string HEAL_AT_ONCE = "heal_at_once";
    public const string CHANGE_GOLD_NUM = "change_gold_num";
    #endregion

    #region Private_Func

    /// <summary>
    /// Each button handler only broadcasts a window event; the healing itself is not done in this
    /// class.
    /// </summary>
    protected override void OnInit()
    {
        Trans.Init();
        Trans[CLOSE_BUTTON].onClick = this.OnCloseBtnClick;
        Trans[HEAL_BUTTON].onClick = this.OnHealBtnClick;
        Trans[SELECT_BUTTON].onClick = this.OnSelectBtnClick;
        Trans[HEAL_AT_ONCE_BUTTON].onClick = this.OnHealAtOnceBtnClick;
    }
    //治疗士兵总数眼前
    void UpdateTotalHurtLabel()
    {
        // Fills the localized WoundedTroop template with wounded/capacity, e.g. 120 wounded and a
        // capacity of 500 give 120/500 after NumberFormat.
        Trans[HURT_STATIC_LABEL].text = string.Format(UIUtil.XLAT("WoundedTroop"),DataUtil.NumberFormat(medicalTentProxy.GetTotalNum()) + "/" + DataUtil.NumberFormat(healTopLimit));
    }

    //士兵选择治疗数量
    void UpdateSelectNumLabel()
    {
        // Both figures are sums over every soldier type in the proxy: selected first, wounded
        // second.
        Trans[chosen_lbl].text = string.Format(UIUtil.XLAT("AlreadyChosen"), DataUtil.NumberFormat(medicalTentProxy.GetSelectTotalNum()) + "/" + DataUtil.NumberFormat(medicalTentProxy.GetTotalNum()));
    }

    /// <summary>
    /// For each of the four resources, compares the selection's total cost with the player's stock,
    /// stores the result in the matching flag and writes the label as cost/stock.
    /// </summary>
    void UpdateConResView()
    {
        long cfoodNum = medicalTentProxy.GetConTotalFood();
        long cwoodNum = medicalTentProxy.GetConTotalWood();
        long cironNum = medicalTentProxy.GetConTotalIron();
        long csilverNum = medicalTentProxy.GetConTotalSilver();

        int ffoodNum = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Food);
        int fwoodNum = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Wood);
        int fironNum = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Iron);
        int fsilverNum = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Silver);

        // Example: a cost of 3000 food against 2500 in stock makes bFoodEnough false; with nothing
        // selected every cost is 0.
        bFoodEnough = ffoodNum >= cfoodNum;
        bWoodEnough = fwoodNum >= cwoodNum;
        bIronEnough = fironNum >= cironNum;
        bSilverEnough = fsilverNum >= csilverNum;

        if (bFoodEnough)
        {
            // The cost part gets the [00FF00] tag when affordable and the [780f0a] tag when short;
            // the stock part always uses [ffdd83], and [-] closes each tag.
            Trans[CON_FOOD_LABEL].text = "[00FF00]" + DataUtil.NumberFormatShort(cfoodNum) + "[-]" + "/" + "[ffdd83]" + DataUtil.NumberFormatShort(ffoodNum) + "[-]";
        }
        else
        {
            Trans[CON_FOOD_LABEL].text = "[780f0a]" + DataUtil.NumberFormatShort(cfoodNum) + "[-]" + "/" + "[ffdd83]" + DataUtil.NumberFormatShort(ffoodNum) + "[-]";

        }

        if (bWoodEnough)
        {
            Trans[CON_WOOD_LABEL].text = "[00FF00]" + DataUtil.NumberFormatShort(cwoodNum) + "[-]" + "/" + "[ffdd83]" + DataUtil.NumberFormatShort(fwoodNum) + "[-]";
        }
        else
        {
            Trans[CON_WOOD_LABEL].text = "[780f0a]" + DataUtil.NumberFormatShort(cwoodNum) + "[-]" + "/" + "[ffdd83]" + DataUtil.NumberFormatShort(fwoodNum) + "[-]";
        }

        if (bIronEnough)
        {
            Trans[CON_IRON_LABEL].text = "[00FF00]" + DataUtil.NumberFormatShort(cironNum) + "[-]" + "/" + "[ffdd83]" + DataUtil.NumberFormatShort(fironNum) + "[-]";
        }
        else
        {
            Trans[CON_IRON_LABEL].text = "[780f0a]" + DataUtil.NumberFormatShort(cironNum) + "[-]" + "/" + "[ffdd83]" + DataUtil.NumberFormatShort(fironNum) + "[-]";
        }

        if (bSilverEnough)
        {
            Trans[CON_SILVER_LABEL].text = "[00FF00]" + DataUtil.NumberFormatShort(csilverNum) + "[-]" + "/" + "[ffdd83]" + DataUtil.NumberFormatShort(fsilverNum) + "[-]";
        }
        else
        {
            Trans[CON_SILVER_LABEL].text = "[780f0a]" + DataUtil.NumberFormatShort(csilverNum) + "[-]" + "/" + "[ffdd83]" + DataUtil.NumberFormatShort(fsilverNum) + "[-]";
        }
    }

    void UpdateConTimeView()
    {
        // Seconds after the proxy applies the speed attribute; SecondsFormat turns them into the
        // shown text.
        int cTime = medicalTentProxy.GetConTotalTime();
        Trans[NEEDED_TIME_LABEL].text = DataUtil.SecondsFormat(cTime);

    }

    void UpdateHealBtnState()
    {
        // A normal heal needs every resource covered, at least one soldier selected and a selected
        // total within the capacity. The collider is switched along with the visual state, so a
        // disabled button also ignores clicks.
        if (bFoodEnough && bWoodEnough && bIronEnough && bSilverEnough && medicalTentProxy.IsSelectAtLeastOne() && medicalTentProxy.GetSelectTotalNum() <= healTopLimit)
        {
            Trans[HEAL_BUTTON].button.state = UIButtonColor.State.Normal;
            Trans[HEAL_BUTTON].boxcollider.enabled = true;
        }
        else
        {
            Trans[HEAL_BUTTON].button.state = UIButtonColor.State.Disabled;
            Trans[HEAL_BUTTON].boxcollider.enabled = false;
        }
    }

    void UpdateHealAtOnceBtnState()
    {
        // Instant heal skips the resource checks, because UpdateNeededGoldCoinLabel prices any
        // shortfall in gold. It keeps the selection and capacity checks.
        if (medicalTentProxy.IsSelectAtLeastOne() && medicalTentProxy.GetSelectTotalNum() <= healTopLimit)
        {
            Trans[HEAL_AT_ONCE_BUTTON].button.state = UIButtonColor.State.Normal;
            Trans[HEAL_AT_ONCE_BUTTON].boxcollider.enabled = true;
        }
        else
        {
            Trans[HEAL_AT_ONCE_BUTTON].button.state = UIButtonColor.State.Disabled;
            Trans[HEAL_AT_ONCE_BUTTON].boxcollider.enabled = false;
        }
    }

    /// <summary>
    /// Prices the instant heal as the gold equivalent of each resource shortfall plus the gold
    /// equivalent of the total heal time.
    /// </summary>
    void UpdateNeededGoldCoinLabel()
    {
        var helper = Singleton<Helper>.Instance;
        float gCoin = 0f;

        // Only a short resource adds gold, and the amount converted is cost minus stock, e.g. a
        // cost of 3000 food against 2500 in stock converts 500 food.
        gCoin += bFoodEnough ? 0f : helper.GetFoodExchangeGoldCoin(medicalTentProxy.GetConTotalFood() - Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Food));
        gCoin += bWoodEnough ? 0f : helper.GetWoodExchangeGoldCoin(medicalTentProxy.GetConTotalWood() - Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Wood));
        gCoin += bIronEnough ? 0f : helper.GetIronExchangeGoldCoin(medicalTentProxy.GetConTotalIron() - Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Iron));
        gCoin += bSilverEnough ? 0f : helper.GetSilverExchangeGoldCoin(medicalTentProxy.GetConTotalSilver() - Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Silver));

        gCoin += helper.GetTimeExchangeGoldCoin(medicalTentProxy.GetConTotalTime());

        // Rounded up, e.g. a total of 12.3 is shown as 13.
        int showGcCoinNum = Mathf.CeilToInt(gCoin);
        Trans[GOLD_ICON_NUM_LABEL].text = showGcCoinNum.ToString();
        // Golden when the player's gold covers the price, red otherwise.
        Trans[GOLD_ICON_NUM_LABEL].color = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Gold) >= showGcCoinNum ? ConstColor.Golden : Color.red;

        //发送给父级,变化小金币数量
        Broadcast<int>(CHANGE_GOLD_NUM, showGcCoinNum);
    }

    /// <summary>
    /// UpdateConResView must stay before UpdateHealBtnState and UpdateNeededGoldCoinLabel because
    /// both read the flags it sets.
    /// </summary>
    public void UpdateView()
    {
        UpdateTotalHurtLabel();
        UpdateSelectNumLabel();
        UpdateConResView();
        UpdateConTimeView();
        UpdateHealBtnState();
        UpdateHealAtOnceBtnState();
        UpdateNeededGoldCoinLabel();
    }

    #endregion
    
    #region MenuEvent

    /// <summary>
    /// Call this before CreateItems and UpdateView. The hurt label set here shows unformatted
    /// numbers until UpdateTotalHurtLabel rewrites it.
    /// </summary>
    public void InitWindow(MedicalTentVO vo)
    {
        healTopLimit = vo.TopLimt;

        medicalTentProxy = AppFacade.Instance.RetrieveProxy(MedicalTentProxy.NAME) as MedicalTentProxy;
        Trans["Top/ContainerHurtStatic/LabelNumStatic"].text = medicalTentProxy.GetTotalNum() + "/" + vo.TopLimt;
        Trans[chosen_lbl].text = string.Format(UIUtil.XLAT("AlreadyChosen"), DataUtil.NumberFormat(medicalTentProxy.GetSelectTotalNum()) + "/" + DataUtil.NumberFormat(medicalTentProxy.GetTotalNum()));
        // LabelNoHurt is visible only when no wounded soldier of any type remains.
        if (medicalTentProxy.GetTotalNum() == 0)
        {
            Trans["LabelNoHurt"].gameObject.SetActive(true);
        }
        else
        {
            Trans["LabelNoHurt"].gameObject.SetActive(false);
        }

    }

    //初始化士兵列表
    public void CreateItems()
    {
        // Each entry becomes one row, and the key is the soldier ID the row tags its events with.
        foreach (KeyValuePair<int, MedicalTentItemValue> kv in medicalTentProxy.DicHurtSoldier)
        {

            // Takes an instance based on the ItemSoldier template from the UI pool and parents it
            // under the grid.
            GameObject go = PoolMgr.Instance.InitPool(Trans[ITEM_SOLDIER].gameObject, PoolType.UI);

            ComUtil.AttachIdentity(Trans[GRID].gameObject.transform, go.transform);
            go.name = "ItemSoldierClone";
            itemsLst.Add(go);

            MedicalTentItemView item = ComUtil.GetSafeComponent<MedicalTentItemView>(go);

            item.InitView(kv.Key, kv.Value);
        }

        // Once all rows are added, the grid lays them out in one pass and the scroll view returns
        // to its start.
        Trans[GRID].grid.Reposition();
        (Trans[SCROLL_VIEW].scrollView).ResetPosition();

    }

    /// <summary>
    /// Destroys the row whose ID matches the soldier in vo and lays the grid out again; an ID with
    /// no matching row only logs an error.
    /// </summary>
    public void RemoveItem(MedicalTentFireVO vo)
    {
        bool bCanFind = false;
        for (int i = 0; i < itemsLst.Count; i++)
        {
            if (itemsLst[i].GetComponent<MedicalTentItemView>().ID == vo.SoliderID)
            {
                GameObject go = itemsLst[i];
                itemsLst.Remove(go);
                GameObject.Destroy(go);
                bCanFind = true;

            }

        }
        if (!bCanFind)
        {
            Debuger.LogError("MedicalTentHealWindow RemoveItem() scrollview no Find SoldierID : " + vo.SoliderID);
        }

        Trans[GRID].grid.Reposition();
        (Trans[GRID].grid).enabled = true;
    }

    /// <summary>
    /// Destroys every row and empties the list, so a later CreateItems starts with no leftover
    /// rows.
    /// </summary>
    public override void OnPreClose()
    {

        for (int i = 0; i < itemsLst.Count; i++)
        {

            GameObject.Destroy(itemsLst[i]);
        }
        itemsLst.Clear();
    }

    /// <summary>
    /// These click handlers only broadcast; whatever listens to the window's events decides what
    /// closing, selecting or healing does.
    /// </summary>
    public void OnCloseBtnClick()
    {

        Broadcast(CLOSE);
    }

    void OnHealAtOnceBtnClick()
    {
        Broadcast(HEAL_AT_ONCE);
    }


    void OnSelectBtnClick()
    {
        Broadcast(SELECT);
    }

    void OnHealBtnClick()
    {
        Broadcast(HEAL);
    }

    #endregion

    #region Unity Func

    /// <summary>
    /// Sets the localized title and the static button texts when Unity starts the component.
    /// </summary>
    void Start()
    {
        SetTitleName(TITLE_LBL, "Hospital");
        InitView();
    }

    void InitView()
    {
        Trans[all_btn_lbl].text = UIUtil.XLAT("All");
        Trans[heal_instant_lbl].text = UIUtil.XLAT("HealInstant");
        Trans[heal_lbl].text = UIUtil.XLAT("Heal");
        Trans[no_hurt_soldier_lbl].text = UIUtil.XLAT("NoWoundedSoldier");
    }
    #endregion
}

/// <summary>
/// item view 
/// </summary>

public class MedicalTentItemView : UIBase
{

    #region Public_Field

    /// <summary>
    /// Soldier ID this row stands for, set in InitView; incoming global events are compared with it
    /// and outgoing ones carry it.
    /// </summary>
    public int ID
    {
        get;
        set;
    }

    #endregion

    #region Private_Field

    /// <summary>
    /// Last count pushed in by HandleUpdateNum; UpdateInputNum writes it back when the field loses
    /// focus or holds text that is not an integer.
    /// </summary>
    private int val;
    #endregion
    #region ConstField

    public const string NAME_LABEL = "LabelName";
    public const string NUM_LABEL = "LabelNum";
    public const string INPUT_NUM = "InputNum";
    public const string FIRE_BTN = "ButtonIcon";
    public const string INC_BTN = "SliderContainer/IncreaseBtn";
    public const string DEC_BTN = "SliderContainer/DecreaseBtn";
    public const string SLIDER = "SliderContainer/Slider";
    public const string LV_LABEL = "ButtonIcon/LvLbl";

    #endregion

    #region MonoBehaviour_Func
    /// <summary>
    /// Listeners are added on enable and removed on disable, so only active rows react to the
    /// shared hospital events.
    /// </summary>
    protected override void OnEnable()
    {
        RegGlobalEvent();
    }

    protected override void OnDisable()
    {
        RemoveGlobalEvent();
    }

    #endregion

    #region EventField

    /// <summary>
    /// Every row subscribes to the same event names, so each handler acts only when the event's
    /// soldier ID equals ID.
    /// </summary>
    private void RegGlobalEvent()
    {
        //改变输入框数量
        Singleton<GlobalEventMgr>.Instance.AddListener<int, int>("medical_tent_update_num", HandleUpdateNum);

        //滑动条改变
        Singleton<GlobalEventMgr>.Instance.AddListener<int, float>("medical_tent_update_slider", HanldeUpdateSlider);

        //改变输入框最大限制总数
        Singleton<GlobalEventMgr>.Instance.AddListener<int, int>("medical_tent_update_totalnum", HandleUpdateTotalNum);
    }

    private void RemoveGlobalEvent()
    {
        //移除改变输入框数量
        Singleton<GlobalEventMgr>.Instance.RemoveListener<int, int>("medical_tent_update_num", HandleUpdateNum);

        //移除滑动条改变
        Singleton<GlobalEventMgr>.Instance.RemoveListener<int, float>("medical_tent_update_slider", HanldeUpdateSlider);

        //移除改变输入框最大限制总数
        Singleton<GlobalEventMgr>.Instance.RemoveListener<int, int>("medical_tent_update_totalnum", HandleUpdateTotalNum);

    }

    #endregion

    #region Init_Func

    /// <summary>
    /// Buttons, slider and input field are wired to handlers that broadcast the change rather than
    /// altering this row's numbers.
    /// </summary>
    protected override void OnInit()
    {
        Trans.Init(NAME_LABEL,NUM_LABEL,INPUT_NUM,INC_BTN,DEC_BTN,SLIDER,LV_LABEL);
        Trans[INC_BTN].onClick = this.OnIncBtnClick;
        Trans[DEC_BTN].onClick = this.OnDecBtnClick;
        Trans[FIRE_BTN].onClick = OnFireBtnClick;
        Trans[SLIDER].sliderOnChange = OnSliderChange;

        Trans[INPUT_NUM].inputOnSubmit = OnInputSubmit;
        Trans[INPUT_NUM].onDeselect = OnOutOfFocus;
    }

    void OnOutOfFocus()
    {
        UpdateInputNum();
    }

    #endregion

    #region Private_Func

    void OnFireBtnClick()
    {
        // Only the soldier ID is sent; the row stays until RemoveItem on the window destroys it.
        Singleton<GlobalEventMgr>.Instance.Broadcast<int>("fire_hurt_soldier", ID);

    }

    void OnInputSubmit()
    {
        int num;
        // A parsed number is sent with the ID but not stored in val, which changes only when
        // medical_tent_update_num arrives. Text such as abc restores the last value and logs an
        // error.
        if (int.TryParse(Trans[INPUT_NUM].input.value, out num))
        {

            Singleton<GlobalEventMgr>.Instance.Broadcast<int, int>("medical_tent_input_submit", ID, num);
        }
        else
        {
            UpdateInputNum();
            Debuger.LogError("MedicalTentItemView OnInputSubmit() Can't Convert value to int!");
        }

    }

    void OnSliderChange()
    {
        // The slider's own position is set from outside through HanldeUpdateSlider.
        Singleton<GlobalEventMgr>.Instance.Broadcast<int, float>("medical_tent_slider_change", ID, Trans[SLIDER].sliderValue);
    }

    void OnIncBtnClick()
    {
        // Increase and decrease carry only the ID, with no amount.
        Singleton<GlobalEventMgr>.Instance.Broadcast<int>("increase_heal_num", ID);

    }

    void OnDecBtnClick()
    {
        Singleton<GlobalEventMgr>.Instance.Broadcast<int>("decrease_heal_num", ID);
    }

    #endregion

    #region Event_Func

    void HandleUpdateTotalNum(int soldierID, int totalNum)
    {
        if (soldierID == ID)
        {
            // Shows the new maximum after a slash, e.g. 250 gives /250 after NumberFormat.
            Trans[NUM_LABEL].text = "/" + DataUtil.NumberFormat(totalNum);
        }
    }

    void HandleUpdateNum(int soldierID, int num)
    {

        if (soldierID == ID)
        {
            // val is updated along with the text so a later UpdateInputNum shows the same number.
            val = num;
            Trans[INPUT_NUM].input.value = DataUtil.NumberFormat(num);
        }
    }

    void UpdateInputNum()
    {
        Trans[INPUT_NUM].input.value = DataUtil.NumberFormat(val);
    }

    void HanldeUpdateSlider(int soldierID, float sliderValue)
    {
        if (soldierID == ID)
        {
            Trans[SLIDER].sliderValue = sliderValue;
        }
    }

    #endregion

    #region Public_Func

    /// <summary>
    /// Called by CreateItems after the row is taken from the pool; once ID is set, the row's event
    /// filters match this soldier.
    /// </summary>
    public void InitView(int id, MedicalTentItemValue data)
    {
        ID = id;
        Trans[FIRE_BTN].spriteName = data.IconName;
        Trans[NAME_LABEL].text = data.Name;
        Trans[NUM_LABEL].text = "/" + DataUtil.NumberFormat(data.TotolNum);

        Trans[LV_LABEL].text = data.Lv.ToString();
    }

    #endregion

}
