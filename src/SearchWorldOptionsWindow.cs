/*
 * Popup for choosing what to search for on the world map and at what level. Each of the six search
 * types has a toggle button. On Start, the grades from SearchWorldDataMgr lock or unlock those
 * buttons, and the last chosen type is reselected if it is unlocked. Choosing a type highlights
 * it, stores it in chosenType and sets chosenLevel and the level labels from that type's max
 * level; the slider and the plus and minus buttons then adjust chosenLevel. Pressing search saves
 * type and level back into SearchWorldDataMgr, broadcasts msgSearchWorld with the matching config
 * id and hides the popup.
 */
using UnityEngine;
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using System;

public class SearchWorldOptionsWindow : UIPopup {

    /// <summary>
    /// Paths passed to Trans.Init and used as Trans keys; the later constants are either child
    /// paths found under those entries or localization keys for UIUtil.XLAT.
    /// </summary>
    public const string searchBtn = @"SearchButton/SearchBtn";
    public const string Title = "LabelTitle";
    // buttons for different search types
    public const string YeWaiDiBing = "TypeToggle/YeWaiDiBing"; // monsters
    public const string YeManRenYingDi = "TypeToggle/YeManRenYingDi"; // barbarian camp
    public const string NongTian = "TypeToggle/NongTian";
    public const string FaMuChang = "TypeToggle/FaMuChang";
    public const string TieKuangChang = "TypeToggle/TieKuangChang";
    public const string YingKuangChang = "TypeToggle/YingKuangChang";

    // in the user option panel:
    public const string SearchLevel = "SearchLevel";
    public const string LabelLevel = @"SearchLevel/LabelLevel";
    public const string SearchButton = "SearchButton";
    public const string DecreaseBtn = @"SearchLevel/SliderContainer/DecreaseBtn";
    public const string IncreaseBtn = @"SearchLevel/SliderContainer/IncreaseBtn";
    public const string Slider = @"SearchLevel/SliderContainer/Slider";
    public const string Thumb = @"SearchLevel/SliderContainer/Slider/Thumb";

    public const string IconSprite = "IconSprite";
    public const string LockSprite = "LockSprite";
    public const string HighlightSprite = "HighlightSprite";
    public const string LabelTypeName = "LabelTypeName";

    public const string LabelMaxLvl = @"SearchLvlNum/LabelMaxLvl";
    public const string LabelChosenLvl = @"SearchLvlNum/LabelChosenLvl";
    public const string LabelThumbLvl = @"SliderContainer/Slider/Thumb/LvlNum";
    
    public const string LabelMaxLevel = "LabelMaxLevel";
    public const string LabelSearchBtn = @"SearchBtn/LabelSearch";
    public const string WildEnemy = "WildEnemy";
    public const string BarbarianCamp = "BarbarianCamp";
    public const string Farm = "Farm";
    public const string WoodCamp = "Sawmill";
    public const string IronMine = "WorldResName4";
    public const string SilverMine = "SilverMine";
    public const string KillWildMonsterDesc = "KillWildMonsterDesc";
    public const string CaptureCampDesc = "CaptureCampDesc";
    public const string GainForageDesc = "GainForageDesc";
    public const string GainWoodDesc = "GainWoodDesc";
    public const string GainIronDesc = "GainIronDesc";
    public const string GainSilverDesc = "GainSilverDesc";

    public const string MaxChanllengeLevel = "MaxChanllengeLevel";
    public const string Searching = "Searching";
    public const string CouldNotFind = "CouldNotFind";
    
    // message dispatching
    public const string msgSearchWorld = "msgSearchWorld";

    private SearchWorldDataMgr.SearchType chosenType;
    /// <summary>
    /// Holds 6 until a type is chosen; Start's selection overwrites it unless the selected type is
    /// locked.
    /// </summary>
    private int chosenLevel = 6;
    /// <summary>
    /// Fixed order of the six types, used to wire the buttons, clear highlights and set the type
    /// labels.
    /// </summary>
    private SearchWorldDataMgr.SearchType[] allTypes = { SearchWorldDataMgr.SearchType.YeWaiDiBing, SearchWorldDataMgr.SearchType.YeManRenYingDi,
            SearchWorldDataMgr.SearchType.NongTian, SearchWorldDataMgr.SearchType.FaMuChang,
            SearchWorldDataMgr.SearchType.TieKuangChang, SearchWorldDataMgr.SearchType.YingKuangChang,
    };

    void Start() {
        // init buttons according to avaliablilty:
        var grades = Singleton<SearchWorldDataMgr>.Instance.GetSearchTypeGrades();
        // Must run before the selection below, since ClickSearchTypeBtn rejects any type whose
        // lock sprite InitSearchTypeUI has shown.
        InitSearchTypeUI(grades);

        // update level for last selected type
        if (grades[Singleton<SearchWorldDataMgr>.Instance.lastChosenType] > 0) {
            ClickSearchTypeBtn(null, (int)Singleton<SearchWorldDataMgr>.Instance.lastChosenType);
        } else {
            // Used when the saved type's grade is 0 or less; if YeWaiDiBing is locked too, the
            // click is rejected and nothing is selected, leaving chosenLevel at 6.
            ClickSearchTypeBtn(null, (int)SearchWorldDataMgr.SearchType.YeWaiDiBing);
        }

        InitLanguageText();
    }

    protected override void OnInit() {
        // Registers every path this class reads through Trans[...]; Start and the click handlers
        // rely on these entries.
        Trans.Init(Title, searchBtn, YeWaiDiBing, YeManRenYingDi, NongTian, FaMuChang,
            TieKuangChang, YingKuangChang, SearchLevel, SearchButton, DecreaseBtn,
            IncreaseBtn, Slider, Thumb, LabelLevel);
        InitEvent();
    }
    
    private void InitEvent() {
        Trans[searchBtn].onClick = OnSearchBtnClick;
        Trans[Slider].onClick = OnSliderClick;
        Trans[IncreaseBtn].onClick = OnIncreaseBtnClick;
        Trans[DecreaseBtn].onClick = OnDecreaseBtnClick;
        
        foreach (var typ in allTypes) {
            // Passes the type's int value so ClickSearchTypeBtn knows which button was pressed.
            Trans[allBtns(typ)].AddClickEx(ClickSearchTypeBtn, (int)typ);
        }
    }

    private string allBtns(SearchWorldDataMgr.SearchType type) {
        // Returns null for any type outside the six cases; allTypeNames and GetTitleText follow
        // the same pattern.
        string btnName = null;
        switch (type) {
            case SearchWorldDataMgr.SearchType.YeWaiDiBing:
                btnName = YeWaiDiBing;
                break;
            case SearchWorldDataMgr.SearchType.YeManRenYingDi:
                btnName = YeManRenYingDi;
                break;
            case SearchWorldDataMgr.SearchType.NongTian:
                btnName = NongTian;
                break;
            case SearchWorldDataMgr.SearchType.FaMuChang:
                btnName = FaMuChang;
                break;
            case SearchWorldDataMgr.SearchType.TieKuangChang:
                btnName = TieKuangChang;
                break;
            case SearchWorldDataMgr.SearchType.YingKuangChang:
                btnName = YingKuangChang;
                break;
        }

        return btnName;
    }

    private string allTypeNames(SearchWorldDataMgr.SearchType type) {
        string textName = null;
        switch (type) {
            case SearchWorldDataMgr.SearchType.YeWaiDiBing:
                textName = WildEnemy;
                break;
            case SearchWorldDataMgr.SearchType.YeManRenYingDi:
                textName = BarbarianCamp;
                break;
            case SearchWorldDataMgr.SearchType.NongTian:
                textName = Farm;
                break;
            case SearchWorldDataMgr.SearchType.FaMuChang:
                textName = WoodCamp;
                break;
            case SearchWorldDataMgr.SearchType.TieKuangChang:
                textName = IronMine;
                break;
            case SearchWorldDataMgr.SearchType.YingKuangChang:
                textName = SilverMine;
                break;
        }

        return textName;
    }

    private void OnSearchBtnClick() {

        // Saved before the lookup so the next opening of the popup restores this type and level.
        SaveCurrentTypeLevel();

        int cfg_id = Singleton<SearchWorldDataMgr>.Instance.GetCfgIdBySearchTypeAndLvl(chosenType, chosenLevel);

        Broadcast<int>(msgSearchWorld, cfg_id);

        Hide();
    }

    private void OnSliderClick() {
        int maxLvl = Singleton<SearchWorldDataMgr>.Instance.GetSearchTypeMaxLvl(chosenType);
        // With a max level of 30, a value of 0.5 gives (int)15.0 = 15, while 0.02 gives 0, which
        // the check below raises to 1.
        float value = Mathf.Clamp(Trans[Slider].slider.value, 0f, 1f);
        int lvl = (int)(value * maxLvl);
        chosenLevel = lvl;

        // Keeps level 1 as the lowest level the slider can choose.
        if (chosenLevel == 0) {
            chosenLevel = 1;
        }

        Trans[Thumb].transform.Find("LvlNum").GetComponent<UILabel>().text = UIUtil.XLAT("Lv") +": "+ chosenLevel.ToString();
        Trans[SearchLevel].transform.Find(LabelChosenLvl).GetComponent<UILabel>().text = chosenLevel.ToString();
    }

    private void OnIncreaseBtnClick() {

        int maxLvl = Singleton<SearchWorldDataMgr>.Instance.GetSearchTypeMaxLvl(chosenType);
        // Stops at the type's max level; at 30 of 30 the click is ignored.
        if ((chosenLevel + 1) <= maxLvl) {
            chosenLevel++;
            UpdateUserInputLevel(chosenLevel, maxLvl);
        }
    }

    private void OnDecreaseBtnClick() {
        int maxLvl = Singleton<SearchWorldDataMgr>.Instance.GetSearchTypeMaxLvl(chosenType);

        // Never goes below 1: at level 1 the click is ignored.
        if ((chosenLevel - 1) > 0) {
            chosenLevel--;
            UpdateUserInputLevel(chosenLevel, maxLvl);
        }
    }
    
    /// <summary>
    /// Expects the dictionary to hold an entry for each of the six types, since an absent key makes
    /// the Dictionary indexer throw; a grade above 0 unlocks the button.
    /// </summary>
    public void InitSearchTypeUI(Dictionary<SearchWorldDataMgr.SearchType, int> grades) {
        EnableSearchTypeBtn(SearchWorldDataMgr.SearchType.YeWaiDiBing, grades[SearchWorldDataMgr.SearchType.YeWaiDiBing] > 0? true : false);
        EnableSearchTypeBtn(SearchWorldDataMgr.SearchType.YeManRenYingDi, grades[SearchWorldDataMgr.SearchType.YeManRenYingDi] > 0 ? true : false);
        EnableSearchTypeBtn(SearchWorldDataMgr.SearchType.NongTian, grades[SearchWorldDataMgr.SearchType.NongTian] > 0 ? true : false);
        EnableSearchTypeBtn(SearchWorldDataMgr.SearchType.FaMuChang, grades[SearchWorldDataMgr.SearchType.FaMuChang] > 0 ? true : false);
        EnableSearchTypeBtn(SearchWorldDataMgr.SearchType.TieKuangChang, grades[SearchWorldDataMgr.SearchType.TieKuangChang] > 0 ? true : false);
        EnableSearchTypeBtn(SearchWorldDataMgr.SearchType.YingKuangChang, grades[SearchWorldDataMgr.SearchType.YingKuangChang] > 0 ? true : false);
    }

    /// <summary>
    /// A disabled button gets a black sprite, a gray label, a visible lock sprite and a disabled
    /// UIButton; an enabled one gets white, gold and no lock. Every call also hides the highlight,
    /// so a type is highlighted again only through ChooseSearchType.
    /// </summary>
    private void EnableSearchTypeBtn(SearchWorldDataMgr.SearchType type,  bool setEnable) {
        Trans[allBtns(type)].transform.Find(HighlightSprite).gameObject.SetActive(false);

        Trans[allBtns(type)].gameObject.GetComponent<UISprite>().color = setEnable? Color.white : Color.black;

        // The lock sprite's visibility doubles as the locked flag that ClickSearchTypeBtn reads.
        Trans[allBtns(type)].transform.Find(LockSprite).gameObject.SetActive(!setEnable);
        Trans[allBtns(type)].transform.Find(LabelTypeName).gameObject.GetComponent<UILabel>().color = setEnable? Singleton<EquipUtl>.Instance.goldClr : Singleton<EquipUtl>.Instance.grayClr;
        Trans[allBtns(type)].gameObject.GetComponent<UIButton>().enabled = setEnable;
    }

    private void HighLightTypeBtn(SearchWorldDataMgr.SearchType type, bool highlighted) {
        Trans[allBtns(type)].transform.Find(HighlightSprite).gameObject.SetActive(highlighted);
    }

    private void ClickSearchTypeBtn(GameObject obj, int type) {
        // if locked, can not choose
        if (Trans[allBtns((SearchWorldDataMgr.SearchType)type)].transform.Find(LockSprite).gameObject.activeSelf) {
            return;
        }

        // Only unlocked types reach here; the test above reads the lock sprite, so it applies to
        // Start's call and to real clicks alike.
        var typeVal = (SearchWorldDataMgr.SearchType)type;

        ChooseSearchType(typeVal);
        UpdateSearchLevelLimitUI(typeVal);
    }

    private void ChooseSearchType(SearchWorldDataMgr.SearchType type) {
        // Highlights the chosen button and clears all the others, so exactly one type shows as
        // selected.
        HighLightTypeBtn(type, true);
        foreach (var typ in allTypes) {
            if (!typ.Equals(type)) {
                HighLightTypeBtn(typ, false);
            }
        }

        chosenType = type;
    }

    private void UpdateSearchLevelLimitUI(SearchWorldDataMgr.SearchType type) {
        // get max level for current chosen search type
        int lvl = Singleton<SearchWorldDataMgr>.Instance.GetSearchTypeMaxLvl(type);

        // restore level if it is not the max level for the type
        int displayLvl = lvl;
        // Restores the saved level when it is set and below this type's max: with max 20, a saved
        // 8 shows 8, while a saved 25 or 0 shows 20. The saved level is shared by all types.
        if (Singleton<SearchWorldDataMgr>.Instance.lastChosenLevel > 0 &&
            lvl > Singleton<SearchWorldDataMgr>.Instance.lastChosenLevel) {
            displayLvl = Singleton<SearchWorldDataMgr>.Instance.lastChosenLevel;
        } 
        
        // The max label always shows the type's full max, such as "/20", even when the chosen
        // level is lower.
        Trans[SearchLevel].transform.Find(LabelMaxLvl).GetComponent<UILabel>().text = "/" + lvl.ToString();
        // For YeWaiDiBing and YeManRenYingDi the saved level is ignored and the level is
        // UserDataMgr's KillMonsterMaxLv + 1, capped at SearchWorldDataMgr's KillMonsterMaxLv; 5
        // with a cap of 30 gives 6.
        if (type == SearchWorldDataMgr.SearchType.YeWaiDiBing
            || type == SearchWorldDataMgr.SearchType.YeManRenYingDi) {
            displayLvl = Math.Min(Singleton<UserDataMgr>.Instance.KillMonsterMaxLv + 1, 
                Singleton<SearchWorldDataMgr>.Instance.KillMonsterMaxLv);
        }
        chosenLevel = displayLvl;

        Trans[SearchButton].transform.Find(LabelMaxLevel).GetComponent<UILabel>().text = UIUtil.XLAT(MaxChanllengeLevel) + " " + displayLvl.ToString();

        Trans[Title].GetComponent<UILabel>().text = UIUtil.XLAT(GetTitleText(type));

        UpdateUserInputLevel(displayLvl, lvl);
    }

    private void UpdateUserInputLevel(int level, int maxLevel) {
        // update number indicator
        Trans[Thumb].transform.Find("LvlNum").GetComponent<UILabel>().text = UIUtil.XLAT("Lv") + ": " + level.ToString();
        Trans[SearchLevel].transform.Find(LabelChosenLvl).GetComponent<UILabel>().text = level.ToString();

        // Level 15 with max 30 gives 0.5; a level above the max clamps to 1.
        Trans[Slider].sliderValue = Mathf.Clamp01((float)level / (float)maxLevel);
    }

    private void InitLanguageText() {
        Trans[SearchButton].transform.Find(LabelSearchBtn).GetComponent<UILabel>().text = UIUtil.XLAT("Search");
        Trans[LabelLevel].text = UIUtil.XLAT("Lv");
        foreach( var typ in allTypes) {
            Trans[allBtns(typ)].transform.Find(LabelTypeName).gameObject.GetComponent<UILabel>().text = UIUtil.XLAT(allTypeNames(typ));
        }
    }

    private string GetTitleText(SearchWorldDataMgr.SearchType type) {
        string text = null;
        switch (type) {
            case SearchWorldDataMgr.SearchType.YeWaiDiBing:
                text = KillWildMonsterDesc;
                break;
            case SearchWorldDataMgr.SearchType.YeManRenYingDi:
                text = CaptureCampDesc;
                break;
            case SearchWorldDataMgr.SearchType.NongTian:
                text = GainForageDesc;
                break;
            case SearchWorldDataMgr.SearchType.FaMuChang:
                text = GainWoodDesc;
                break;
            case SearchWorldDataMgr.SearchType.TieKuangChang:
                text = GainIronDesc;
                break;
            case SearchWorldDataMgr.SearchType.YingKuangChang:
                text = GainSilverDesc;
                break;
        }
        return text;
    }

    private void SaveCurrentTypeLevel() {
        // save settings in singleton
        Singleton<SearchWorldDataMgr>.Instance.lastChosenType = chosenType;
        // Both values are read back by Start and UpdateSearchLevelLimitUI the next time a popup
        // opens.
        Singleton<SearchWorldDataMgr>.Instance.lastChosenLevel = chosenLevel;
    }
    
    // if user changed slidebar value without clicking slider box
    public void OnSliderValueChange() {
        float value = Mathf.Clamp01(Trans[Slider].sliderValue);
        // Same mapping as OnSliderClick, but floored: with max 30, a value of 0.99 gives 29 and
        // 1.0 gives 30.
        chosenLevel = Mathf.FloorToInt(Singleton<SearchWorldDataMgr>.Instance.GetSearchTypeMaxLvl(chosenType) * value);

        if (chosenLevel == 0) {
            chosenLevel = 1;
        }

        // update UI
        Trans[SearchLevel].transform.Find(LabelChosenLvl).GetComponent<UILabel>().text = chosenLevel.ToString();
        // The path under SearchLevel reaches the same thumb label that OnSliderClick finds through
        // the Thumb entry.
        Trans[SearchLevel].transform.Find(LabelThumbLvl).GetComponent<UILabel>().text = UIUtil.XLAT("Lv") + ": " + chosenLevel.ToString();
    }


    public override void OnPreClose() {
        base.OnPreClose();
        // Broadcasting PreClose lets listeners registered for it, as the settings mediators do,
        // release this window.
        Broadcast(PreClose);
    }
}
