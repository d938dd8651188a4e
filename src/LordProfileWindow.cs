/*
 * Fills the lord detail screen: a header with portrait, name, kingdom, power and levels, and a
 * scroll list of sections. Each section is a titled prefab whose inner table holds one pooled row
 * per attribute or battle statistic. Callers set the header through InitLordDetail, UpdateLordName
 * and UpdateLordIcon, add sections with InitItem or InitLordProfile, then call Reposition to lay
 * them out. Each section's inner table is recorded in itemList, which ReleaseToPool walks and
 * clears when the window is about to close. The change-name and change-icon buttons only broadcast
 * named events (changeNameWnd, showChangeIconWnd), so listeners outside the window do the actual
 * work.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Table;


class LordProfileWindow : UIFullScreen, IPoolRelease
{
    private LordDetailVO detailVO = null;

    /// <summary>
    /// Child paths relative to the window root, resolved through Trans; the scroll view and its
    /// uitable hold the dynamically added sections.
    /// </summary>
    const string closeBtn = "Top/CloseButton";
    const string backBtn = "Top/BackButton";
    const string titleLabel = "Top/NameLabel";

    const string picSprite = "basicInfoSpr/picFrameSpr/picSpr";
    const string nameLabel = "basicInfoSpr/nameBgSpr/Label";
    const string kingdomLabel = "basicInfoSpr/kingdomSpr/kingdomLbl";
    const string powerLabel = "basicInfoSpr/powerSpr/powerLbl";
    const string castleLvLabel = "basicInfoSpr/castleLvLbl";
    const string lordLvLabel = "basicInfoSpr/lordLvLbl";
    const string lordIconSpr = "basicInfoSpr/picFrameSpr/picSpr";
    const string changeHeadPictrueBtn = "basicInfoSpr/ChangeHeadPictrueBtn";
    const string changeNameBtn = "basicInfoSpr/ChangeNameBtn";
    const string SCROLLVIEW = "scrollview";
    const string UITable = "scrollview/uitable";

    const string AttrLabel = "toggle/tab_1/propLbl";

    /// <summary>
    /// Registers the header paths with Trans before any lookup, then wires the close, back,
    /// change-name and change-icon buttons to their handlers.
    /// </summary>
    protected override void OnInit()
    {
        Trans.Init(new string[] { closeBtn, picSprite, titleLabel, nameLabel, kingdomLabel, powerLabel, castleLvLabel, lordLvLabel, changeHeadPictrueBtn, SCROLLVIEW, UITable });
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[backBtn].onClick = OnBackBtnClick;
        Trans[changeNameBtn].onClick = OnChangeNameBtnClick;
        Trans[changeHeadPictrueBtn].onClick = OnChangeIconBtnClick;
    }

    /// <summary>
    /// Runs after OnInit, so Trans lookups are ready; the kingdom label joins a localized prefix, a
    /// colon and the current server's name from SetDataMgr.
    /// </summary>
    void Start()
    {
        SetTitleName(titleLabel, "LordDetail");
        Trans[AttrLabel].text = UIUtil.XLAT("Property", true, true);

        Trans[kingdomLabel].text = UIUtil.XLAT("KingDom") + ":" + Singleton<SetDataMgr>.Instance.Servers.name;
    }

    /// <summary>
    /// type 1 资源  2 发展 3 军队 4 城防
    /// </summary>
    public void InitWindow(int type, List<string> nameList, List<int> isPercentList, List<int> valList, int length)
    {
        // Own profile: the change-icon button is shown and the change-name button hidden, then the
        // rows for the given attribute type are built.
        Trans[changeHeadPictrueBtn].gameObject.SetActive(true);
        Trans[changeNameBtn].gameObject.SetActive(false);
        InitItem(type, nameList, isPercentList, valList, length);
    }

    public void InitWindow_OtherPlayer(int type, List<string> nameList, List<int> isPercentList, List<int> valList, int length)
    {
        // Other player's profile: both edit buttons are hidden, and this method builds no
        // attribute rows.
        Trans[changeHeadPictrueBtn].gameObject.SetActive(false);
        Trans[changeNameBtn].gameObject.SetActive(false);
    }

    public void UpdateLordName(string name)
    {
        // The union tag comes from the local user's data, not from a parameter, so this is meant
        // for the player's own name; with a short name "ABC" and name "Lord" the label reads
        // "(ABC)Lord".
        if (Singleton<UserDataMgr>.Instance.UnionShortName != string.Empty)
            Trans[nameLabel].text = "(" + Singleton<UserDataMgr>.Instance.UnionShortName + ")" + name;
        else
            Trans[nameLabel].text = name;
    }

    public void UpdateLordIcon()
    {
        // Looks up the local user's IconID in the player image table; if no row exists it logs and
        // leaves the current sprite untouched.
        PlayerImagePB playerImageData = TableDataMgr.GetTable<PlayerImageTable>().GetData(Singleton<UserDataMgr>.Instance.IconID);
        if (null == playerImageData)
        {
            Debuger.LogError("playerImageData is null");
            return;
        }

        Trans[picSprite].spriteName = playerImageData.Icon;
        Trans[picSprite].activeSelf = true;
    }

    /// <summary>
    /// Maps the view type to a localized section title and builds one section; a type matching no
    /// case builds nothing and returns quietly.
    /// </summary>
    public void InitItem(int type, List<string> nameList, List<int> isPercentList, List<int> valList, int length)
    {
        string title = null;
        switch (type)
        {
            case (int)AttrViewType.AttrViewType_Res:
                title = UIUtil.XLAT("Resources");
                InitItemElement(nameList, isPercentList, valList, length, title);
                break;
            case (int)AttrViewType.AttrViewType_Develop:
                title = UIUtil.XLAT("Development");
                InitItemElement(nameList, isPercentList, valList, length, title);
                break;
            case (int)AttrViewType.AttrViewType_Military:
                title = UIUtil.XLAT("Military");
                InitItemElement(nameList, isPercentList, valList, length, title);
                break;
            case (int)AttrViewType.AttrViewType_Defend:
                title = UIUtil.XLAT("CityDefense");
                InitItemElement(nameList, isPercentList, valList, length, title);
                break;
        }

    }

    /// <summary>
    /// The three lists are read by the same index, so each must hold at least length entries or
    /// indexing throws; length 0 still adds an empty titled section.
    /// </summary>
    public void InitItemElement(List<string> nameList, List<int> isPercentList, List<int> valList, int length, string str)
    {
        // The title is written on the loaded prefab object before NGUITools.AddChild places a copy
        // under the outer table; rows then go into that copy's "uitable" child.
        GameObject item = Singleton<ResourceMgr>.Instance.Load<GameObject>("Prefabs/UI/Panel/LordDetail/ItemLordProp");
        (item.transform.Find("titleBGSpr/titleLbl")).GetComponent<UILabel>().text = str;

        GameObject uiTable = (NGUITools.AddChild(Trans[UITable].gameObject, item).transform.Find("uitable")).gameObject;
        for (int i = 0; i < length; i++)
        {
            // Rows come from the UI pool; pointing each row's UIDragScrollView at the window's
            // scroll view lets drags on a row scroll the whole list.
            GameObject eventItem = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/LordDetail/itemLordEven", ResourceMgr.PoolType.ui);
            ComUtil.AttachIdentity(uiTable.GetComponent<UITable>().transform, eventItem.transform);
            eventItem.GetComponent<UIDragScrollView>().scrollView = Trans[SCROLLVIEW].scrollView;
            eventItem.GetComponent<LordAttrItem>().InitItem(nameList[i], valList[i], isPercentList[i], false);
            // The last row is initialised a second time with the final flag true; for length 3,
            // rows 0 and 1 get false, and row 2 gets false and then true.
            if (i == length - 1)
            {
                eventItem.GetComponent<LordAttrItem>().InitItem(nameList[i], valList[i], isPercentList[i], true);
            }
        }

        // Recording the inner table lets ReleaseToPool hand its rows back to the pool; Reposition
        // then lays out the rows just added to this section.
        itemList.Add(uiTable);
        uiTable.transform.GetComponent<UITable>().Reposition();
    }

    // 战绩
    public void InitLordProfile(LordPropVO vo)
    {

        // Builds the "Fightings" section the same way as InitItemElement, but from a fixed set of
        // ten battle statistics.
        GameObject item = Singleton<ResourceMgr>.Instance.Load<GameObject>("Prefabs/UI/Panel/LordDetail/ItemLordProp");
        (item.transform.Find("titleBGSpr/titleLbl")).GetComponent<UILabel>().text = UIUtil.XLAT("Fightings");

        GameObject uiTable = (NGUITools.AddChild(Trans[UITable].gameObject, item).transform.Find("uitable")).gameObject;
        // Values and labels are paired by index, so this order must match numList one for one;
        // adding a statistic means adding to both in the same position.
        List<int> dataList = new List<int>();
        dataList.Add(vo.win_times);
        dataList.Add(vo.lose_times);
        dataList.Add(vo.atk_win_times);
        dataList.Add(vo.atk_lose_times);
        dataList.Add(vo.def_win_times);
        dataList.Add(vo.def_win_rate);
        dataList.Add(vo.recon_times);
        dataList.Add(vo.kill_num);
        dataList.Add(vo.dead_num);
        dataList.Add(vo.heal_num);

        string[] numList = new string[] {   UIUtil.XLAT("NumberOfVictories"),
                         UIUtil.XLAT("NumberOfFailure"),
                         UIUtil.XLAT("AttackNumberOfVictories"),
                         UIUtil.XLAT("AttackNumberOfFailure"),
                         UIUtil.XLAT("DefenseNumberOfVictories"),
                         UIUtil.XLAT("DefenseWinningPercentage"),
                         UIUtil.XLAT("NumberOfInvestigations"),
                         UIUtil.XLAT("KillTheEnemy"),
                         UIUtil.XLAT("TheNumberOfDead"),
                         UIUtil.XLAT("NumberOfTreated")};

        for (int i = 0; i < dataList.Count; i++)
        {
            GameObject eventItem = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/LordDetail/itemLordEven", ResourceMgr.PoolType.ui);
            ComUtil.AttachIdentity(uiTable.GetComponent<UITable>().transform, eventItem.transform);
            eventItem.GetComponent<UIDragScrollView>().scrollView = Trans[SCROLLVIEW].scrollView;
            // Every statistic is shown as a plain number (percent flag 0); for the last row the
            // "Bottom" child is switched on instead of initialising the row again.
            eventItem.GetComponent<LordAttrItem>().InitItem(numList[i], dataList[i], 0, false);
            if (i == dataList.Count - 1)
            {
                (eventItem.transform.Find("Bottom")).gameObject.SetActive(true);
            }
        }

        itemList.Add(uiTable);
        uiTable.transform.GetComponent<UITable>().Reposition();
    }

    /// <summary>
    /// Fills the header from a detail record; if the portrait lookup fails it returns early, so
    /// power and name keep their previous text.
    /// </summary>
    public void InitLordDetail(LordDetailVO detailVO)
    {
        Trans[lordLvLabel].text = UIUtil.XLAT("LordClass") + ":" + detailVO.lv;
        Trans[castleLvLabel].text = UIUtil.XLAT("CastleRank") + ":" + detailVO.castle_lv;

        PlayerImagePB playerImageData = TableDataMgr.GetTable<PlayerImageTable>().GetData(detailVO.icon_id);
        if (null == playerImageData)
        {
            Debuger.LogError("playerImageData is null");
            return;
        }

        Trans[picSprite].spriteName = playerImageData.Icon;
        Trans[picSprite].gameObject.SetActive(true);

        // A power of 0 in the record falls back to the local user's own power, both formatted with
        // DataUtil.NumberFormat.
        Trans[powerLabel].text = detailVO.power == 0 ? DataUtil.NumberFormat(Singleton<UserDataMgr>.Instance.Power) : DataUtil.NumberFormat(detailVO.power);

        // An empty union name shows the bare name; union "ABC" with name "Lord" gives "(ABC)Lord".
        string playName = detailVO.union_name == string.Empty ? detailVO.name : "(" + detailVO.union_name + ")" + detailVO.name;
        Trans[nameLabel].text = playName;
    }

    /// <summary>
    /// Lays out the outer table of sections first, then resets the scroll view so its position
    /// matches the new content size.
    /// </summary>
    public void Reposition()
    {
        Trans[UITable].table.Reposition();
        Trans[SCROLLVIEW].scrollView.ResetPosition();
    }

    /// <summary>
    /// The window only broadcasts the event name; whoever listens for changeNameWnd opens the
    /// rename flow.
    /// </summary>
    void OnChangeNameBtnClick()
    {
        Broadcast(changeNameWnd);
    }

    void OnChangeIconBtnClick()
    {
        Broadcast(ShowChangeIconWnd);
    }
    /// <summary>
    /// Event names broadcast by the two edit buttons; listeners subscribe to these exact strings.
    /// </summary>
    public const string changeNameWnd = "changeNameWnd";
    public const string ShowChangeIconWnd = "showChangeIconWnd";

    public override void OnPreClose()
    {
        // Rows go back to the pool before PreClose is broadcast; itemList is cleared
        // afterwards.
        ReleaseToPool();

        Broadcast(PreClose);
    }

    /// <summary>
    /// Inner tables of every section built since the last release, in creation order.
    /// </summary>
    private List<GameObject> itemList = new List<GameObject>();

    public void ReleaseToPool()
    {
        for (int i = 0; i < itemList.Count; ++i)
        {
            // Each recorded table's transform is handed to UIUtil.ReleaseUIObj before the list is
            // emptied, so a second call does nothing.
            UIUtil.ReleaseUIObj(itemList[i].transform);
        }
        itemList.Clear();
    }
}
