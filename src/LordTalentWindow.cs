/// <summary>
/// Drives a full-screen lord talent screen: three talent groups act as tabs, and each group lists
/// fight, growth and assist talent items with reset and activate controls. OnInit binds the clicks
/// once. InitWindow rebuilds everything from LordTalentDataCenter, whose curGroupID is the shared
/// state that the group handlers change before calling InitWindow again. Locked groups are checked
/// against level and VIP limits from the group table and unlocked through LordTalentProxy after a
/// confirm dialog, while reset and activation go out as AppFacade notifications. OnPreClose
/// releases the pooled items and clears curGroupID and the first-open flag.
/// </summary>
internal class LordTalentWindow : UIFullScreen
{
    private const string closeButton = "Top/CloseButton";
    private const string nameLabel = "Top/NameLabel";
    private const string backButton = "Top/BackButton";

    private const string group1Button = "Middle/TalentGroup1";
    private const string group2Button = "Middle/TalentGroup2";
    private const string group3Button = "Middle/TalentGroup3";

    private const string group1NameLabel = "Middle/TalentGroup1/NameLabel";
    private const string group1LockSpr = "Middle/TalentGroup1/LockSpr";

    private const string group2NameLabel = "Middle/TalentGroup2/NameLabel";
    private const string group2LockSpr = "Middle/TalentGroup2/LockSpr";

    private const string group3NameLabel = "Middle/TalentGroup3/NameLabel";
    private const string group3LockSpr = "Middle/TalentGroup3/LockSpr";

    private const string resetButton = "Middle/Container/ResetButton";
    private const string resetButtonLabel = "Middle/Container/ResetButton/Label";
    private const string resetGoldSpr = "Middle/Container/ResetButton/GoldSpr";
    private const string resetGoldNum = "Middle/Container/ResetButton/GoldSpr/GoldNum";
    private const string resetProp = "Middle/Container/ResetButton/ResetProp";
    private const string resetPropNum = "Middle/Container/ResetButton/ResetProp/PropNum";
    private const string talentPointLabel = "Middle/Container/TalentPointLabel";
    private const string activeButton = "Middle/Container/ActiveButton";
    private const string activeButtonLabel = "Middle/Container/ActiveButton/Label";
    private const string activeGoldSpr = "Middle/Container/ActiveButton/GoldSpr";
    private const string activeGoldNum = "Middle/Container/ActiveButton/GoldSpr/GoldNum";

    private const string fightTalentIconSpr = "Bottom/Fight/Icon";
    private const string fightTalentNameLabel = "Bottom/Fight/NameLabel";
    private const string fightTalentScrollview = "Bottom/Fight/ScrollviewBG/ScrollView";
    private const string fightTalentContainer = "Bottom/Fight/ScrollviewBG/ScrollView/ItemContainer";

    private const string growthTalentIconSpr = "Bottom/Growth/Icon";
    private const string growthTalentNameLabel = "Bottom/Growth/NameLabel";
    private const string growthTalentScrollview = "Bottom/Growth/ScrollviewBG/ScrollView";
    private const string growthTalentContainer = "Bottom/Growth/ScrollviewBG/ScrollView/ItemContainer";

    private const string assistTalentIconSpr = "Bottom/Assist/Icon";
    private const string assistTalentNameLabel = "Bottom/Assist/NameLabel";
    private const string assistTalentScrollview = "Bottom/Assist/ScrollviewBG/ScrollView";
    private const string assistTalentContainer = "Bottom/Assist/ScrollviewBG/ScrollView/ItemContainer";
    private const string activingLabel = "Middle/Container/ActivingLabel";

    private const string group1HighLightSpr = "Middle/TalentGroup1/HighLightSpr";
    private const string group2HighLightSpr = "Middle/TalentGroup2/HighLightSpr";
    private const string group3HighLightSpr = "Middle/TalentGroup3/HighLightSpr";

    private const string fightHighLightSpr = "Bottom/Fight/HighLightSpr";
    private const string growthHighLightSpr = "Bottom/Growth/HighLightSpr";
    private const string assistHighLightSpr = "Bottom/Assist/HighLightSpr";

    private const string fightButton = "Bottom/Fight";
    private const string growthButton = "Bottom/Growth";
    private const string assistButton = "Bottom/Assist";

    /// <summary>
    /// Group being shown, copied from LordTalentDataCenter.curGroupID at each InitWindow; the group
    /// click handlers compare against it, and the point and active-state labels read it.
    /// </summary>
    private int curGroup;

    /// <summary>
    /// True until the first InitWindow after opening. It gates the one-time scroll reset, so
    /// switching groups keeps the lists' scroll positions; OnPreClose sets it back to true.
    /// </summary>
    private bool isFirstOpenWindow = true;

    /// <summary>
    /// Whether the held amount of the reset shop entry's currency covers its price; read by the
    /// gold-path reset confirm.
    /// </summary>
    private bool isEnough;
    /// <summary>
    /// Currency item ID of that shop entry, used to choose which shortage message is shown.
    /// </summary>
    private int needItemID;

    /// <summary>
    /// Item row named by the first field of the talent_reset argument; its held count decides
    /// whether a reset is paid with that item or with gold.
    /// </summary>
    private SoltaTo.PB.Table.ItemPB itemPBData;

    protected override void OnInit()
    {
        // The path constants are keys into Trans, and the handlers below look up nodes by the same
        // strings.
        Trans.Init(new string[]{closeButton, backButton, group1Button, group2Button, group3Button, 
                    group1NameLabel, group1LockSpr, group2NameLabel, group2LockSpr, 
                    group3NameLabel, group3LockSpr, resetButton, resetButtonLabel, 
                    resetGoldSpr, resetGoldNum, talentPointLabel, activeButton, 
                    activeButtonLabel, activeGoldSpr, activeGoldNum, fightTalentIconSpr, 
                    fightTalentNameLabel, fightTalentScrollview, growthTalentIconSpr, growthTalentNameLabel, growthTalentScrollview, 
                    assistTalentIconSpr, assistTalentNameLabel, assistTalentScrollview});

        Trans[closeButton].onClick = OnCloseBtnClick;
        Trans[backButton].onClick = OnBackBtnClick;

        Trans[group1Button].onClick = OnTalentGroup1Click;
        Trans[group2Button].onClick = OnTalentGroup2Click;
        Trans[group3Button].onClick = OnTalentGroup3Click;

        Trans[resetButton].onClick = OnResetButtonClick;
        Trans[activeButton].onClick = OnActiveButtonClick;

        // The three tree tabs share one handler and differ only in the highlight path they pass.
        Trans[fightButton].onClick = delegate() { OnTalentButtonClick(fightHighLightSpr); };
        Trans[growthButton].onClick = delegate() { OnTalentButtonClick(growthHighLightSpr); };
        Trans[assistButton].onClick = delegate() { OnTalentButtonClick(assistHighLightSpr); };

        SetTitleName(nameLabel, "Talent_Title1");
    }
        
    public void InitWindow()
    {
        // Releases whatever the three containers hold before new items are attached; InitWindow
        // runs again on every group switch.
        ReleaseToPool();

        curGroup = LordTalentDataCenter.Instance.curGroupID;
            
        int num1 = LordTalentDataCenter.Instance.GetFightTalentCount();
        for(int i = 0; i < num1; i++)
        {
            // One pooled item per fight talent, parented to the fight container and given its
            // scroll view so that dragging an item scrolls the list.
            UnityEngine.GameObject obj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/LordTalent/LordTalentItem", ResourceMgr.PoolType.ui);
            ComUtil.AttachIdentity(Trans[fightTalentContainer].transform, obj.transform);
            obj.GetComponent<UIDragScrollView>().scrollView = Trans[fightTalentScrollview].scrollView;

            SoltaTo.PB.Table.TalentTechTypePB itemData = LordTalentDataCenter.Instance.GetFightTalentDataByIndex(i);
            obj.GetComponent<LordTalentItem>().InitItem(itemData);
        }
            
        // The growth and assist lists repeat the same build with their own container, scroll view
        // and data getter.
        int num2 = LordTalentDataCenter.Instance.GetGrowthTalentCount();
        for(int i = 0; i < num2; i++) 
        {
            UnityEngine.GameObject obj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/LordTalent/LordTalentItem", ResourceMgr.PoolType.ui);
            ComUtil.AttachIdentity(Trans[growthTalentContainer].transform, obj.transform);
            obj.GetComponent<UIDragScrollView>().scrollView = Trans[growthTalentScrollview].scrollView;

            SoltaTo.PB.Table.TalentTechTypePB itemData = LordTalentDataCenter.Instance.GetGrowthTalentDataByIndex(i);
            obj.GetComponent<LordTalentItem>().InitItem(itemData);
        }                
                
        int num3 = LordTalentDataCenter.Instance.GetAssistTalentCount();
        for(int i = 0; i < num3; i++)
        {
            UnityEngine.GameObject obj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/LordTalent/LordTalentItem", ResourceMgr.PoolType.ui);
            ComUtil.AttachIdentity(Trans[assistTalentContainer].transform, obj.transform);
            obj.GetComponent<UIDragScrollView>().scrollView = Trans[assistTalentScrollview].scrollView;

            SoltaTo.PB.Table.TalentTechTypePB itemData = LordTalentDataCenter.Instance.GetAssistTalentDataByIndex(i);
            obj.GetComponent<LordTalentItem>().InitItem(itemData);
        }

        // Per-tree talent counts for the shown group, read by position (0 fight, 1 growth, 2
        // assist), so the list needs at least three entries.
        System.Collections.Generic.List<int> talentTypeNumList = LordTalentDataCenter.Instance.GetTalentTypeNumList(curGroup);
        Trans[activingLabel].text = UIUtil.XLAT("Talent_Txt1", true);

        Trans[fightTalentNameLabel].text = UIUtil.XLAT("Talent_Title2") + " X" + talentTypeNumList[0];
        Trans[growthTalentNameLabel].text = UIUtil.XLAT("Talent_Title3") + " X" + talentTypeNumList[1];
        Trans[assistTalentNameLabel].text = UIUtil.XLAT("Talent_Title4") + " X" + talentTypeNumList[2];
            
        Trans[group1NameLabel].text = UIUtil.XLAT("Talent_Name_1");
        Trans[group2NameLabel].text = UIUtil.XLAT("Talent_Name_2");
        Trans[group3NameLabel].text = UIUtil.XLAT("Talent_Name_3");

        // A lock sprite is shown for each group the data center reports as not open.
        Trans[group1LockSpr].gameObject.SetActive(!LordTalentDataCenter.Instance.isGroup1Open);
        Trans[group2LockSpr].gameObject.SetActive(!LordTalentDataCenter.Instance.isGroup2Open);
        Trans[group3LockSpr].gameObject.SetActive(!LordTalentDataCenter.Instance.isGroup3Open);

        Trans[resetButtonLabel].text = UIUtil.XLAT("TalentDesc_05");
        Trans[activeButtonLabel].text = UIUtil.XLAT("TalentDesc_06");            

        // These read curGroup, so they must run after it is refreshed above.
        UpdateRemainPoint();
        UpdateActiveGroup();
        UpdateHighLightSpr(curGroup);

        // activation_price holds comma-separated fields, and the second is shown as the gold
        // price, e.g. "x,500" shows 500. A missing row ends the refresh here, so the reset price
        // and the first-open scroll reset are not applied.
        SoltaTo.PB.Table.ArgsPB activeDataCost = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.ArgsTable>().GetDataByName("activation_price");
        if(activeDataCost == null)
            return;
        Trans[activeGoldNum].text = activeDataCost.Value.Split(new char[]{','})[1];

        SoltaTo.PB.Table.ArgsPB resetDataCost = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.ArgsTable>().GetDataByName("talent_reset");
        if(resetDataCost == null)
            return;

        // The first field of talent_reset is the reset item ID. That item's ShopID leads to the
        // shop entry whose NeedItem gives the purchase currency and amount.
        itemPBData = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.ItemTable>().GetData(int.Parse(resetDataCost.Value.Split(new char[]{','})[0]));
        SoltaTo.PB.Table.ShopPB shopPB = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.ShopTable>().GetData(itemPBData.ShopID);
        if(shopPB == null)
            return;

        // Evaluated now and read later when the reset is confirmed. A change in the held currency
        // of the shop entry after this refresh is not seen until the next InitWindow.
        isEnough = shopPB.NeedItem.Count <= ServerDataMgr.Instance.GetItemInfoNum(shopPB.NeedItem.ItemID);
        needItemID = shopPB.NeedItem.ItemID;
        // With none of the reset item held, the button shows the gold price from the shop table;
        // otherwise it shows the held item count.
        if(ServerDataMgr.Instance.GetItemInfoNum(itemPBData.ID) <= 0)
        {
            Trans[resetGoldSpr].gameObject.SetActive(true);
            Trans[resetProp].gameObject.SetActive(false);

            int needGoldNum = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.ShopTable>().GetMoneyByPropID(itemPBData.ID);
            // A zero price leaves the gold label unchanged and also skips the first-open scroll
            // reset below.
            if(needGoldNum == 0)
                return;
            Trans[resetGoldNum].text = needGoldNum.ToString();
        }
        else
        {
            Trans[resetGoldSpr].gameObject.SetActive(false);
            Trans[resetProp].gameObject.SetActive(true);
            Trans[resetPropNum].text = ServerDataMgr.Instance.GetItemInfoNum(itemPBData.ID).ToString();
        }

        // The three lists are scrolled back to their start only on the first refresh after
        // opening.
        if(isFirstOpenWindow)
        {
            isFirstOpenWindow = false;

            Trans[fightTalentScrollview].scrollView.ResetPosition();
            Trans[growthTalentScrollview].scrollView.ResetPosition();
            Trans[assistTalentScrollview].scrollView.ResetPosition();
        }
    }

    /// <summary>
    /// Switches to the tree tab of talent id and moves that tree's container to the talent's row.
    /// Pos must hold at least two comma-separated fields, and the container y becomes 100 minus the
    /// second, e.g. Pos "0,350" gives y = -250. Unknown ids, short Pos values and Tree values
    /// outside the three trees change nothing.
    /// </summary>
    public void ShowInitiativeSkillDetail(int id)
    {   
        SoltaTo.PB.Table.TalentTechTypePB itemPB = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.TalentTechTypeTable>().GetData(id);
        if(itemPB == null)
            return;
        if(itemPB.Pos.Split(new char[]{','}).Length < 2)
            return;

        switch(itemPB.Tree)
        {
        case (int)LordTalentType.Fight:
            // The toggles are set exclusively so that only the target tree's tab reads as
            // selected, and the highlight is then set to match.
            Trans[fightButton].toggle.value = true;
            Trans[growthButton].toggle.value = false;
            Trans[assistButton].toggle.value = false;

            Trans[fightTalentContainer].transform.localPosition = new UnityEngine.Vector3(0f, 100 - float.Parse(itemPB.Pos.Split(new char[]{','})[1]), 0f);
            OnTalentButtonClick(fightHighLightSpr);
            break;
        case (int)LordTalentType.Growth:
            Trans[fightButton].toggle.value = false;
            Trans[growthButton].toggle.value = true;
            Trans[assistButton].toggle.value = false;

            Trans[growthTalentContainer].transform.localPosition = new UnityEngine.Vector3(0f, 100 - float.Parse(itemPB.Pos.Split(new char[]{','})[1]), 0f);
            OnTalentButtonClick(growthHighLightSpr);
            break;
        case (int)LordTalentType.Assist:
            Trans[fightButton].toggle.value = false;
            Trans[growthButton].toggle.value = false;
            Trans[assistButton].toggle.value = true;

            Trans[assistTalentContainer].transform.localPosition = new UnityEngine.Vector3(0f, 100 - float.Parse(itemPB.Pos.Split(new char[]{','})[1]), 0f);
            OnTalentButtonClick(assistHighLightSpr);
            break;
        }
    }

    /// <summary>
    /// Hides all three group highlights, then shows the one for group 1, 2 or 3; any other id, such
    /// as the 0 set on close, leaves none highlighted.
    /// </summary>
    private void UpdateHighLightSpr(int group_id)
    {
        Trans[group1HighLightSpr].gameObject.SetActive(false);
        Trans[group2HighLightSpr].gameObject.SetActive(false);
        Trans[group3HighLightSpr].gameObject.SetActive(false);

        switch(group_id)
        {
        case 1:
            Trans[group1HighLightSpr].gameObject.SetActive(true);
            break;
        case 2:
            Trans[group2HighLightSpr].gameObject.SetActive(true);
            break;
        case 3:
            Trans[group3HighLightSpr].gameObject.SetActive(true);
            break;
        }
    }

    /// <summary>
    /// When the shown group is the active one, the active-state label replaces the activate button;
    /// otherwise the button is offered.
    /// </summary>
    public void UpdateActiveGroup()
    {
        if(curGroup == LordTalentDataCenter.Instance.activeGroupID)
        {
            Trans[activingLabel].gameObject.SetActive(true);
            Trans[activeButton].gameObject.SetActive(false);
        }
        else
        {
            Trans[activingLabel].gameObject.SetActive(false);
            Trans[activeButton].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Prefix text followed by the remaining points of curGroup, as set by the last InitWindow.
    /// </summary>
    public void UpdateRemainPoint()
    {
        Trans[talentPointLabel].text = UIUtil.XLAT("Talent_Txt2") + LordTalentDataCenter.Instance.GetCurGroupTalentPoint(curGroup);
    }

    /// <summary>
    /// Group 1 has no lock or level check: clicking it sets the shared group ID and rebuilds.
    /// </summary>
    private void OnTalentGroup1Click()
    {
        if(curGroup == (int)TalentGroup.Group1)
            return;

        LordTalentDataCenter.Instance.curGroupID = (int)TalentGroup.Group1;
        InitWindow();
    }
        
    private void OnTalentGroup2Click()
    {
        if(curGroup == (int)TalentGroup.Group2)
            return;

        string msgTips = string.Empty;

        // Group table row at index 1 describes group 2. OpenTree lists conditions split by '|',
        // each as "type,value". The first condition gives the level limit whenever its type field
        // is not empty, and an optional second gives the VIP limit if its type is VIPLevel. E.g.
        // "a,20|b,5", with b the VIPLevel type, gives level 20 and VIP 5.
        SoltaTo.PB.Table.TalentGroupTypePB itemGroup = LordTalentDataCenter.Instance.GetTalentGroupTypeDataByIndex(1);
        int openNeedLevel = 0;
        int openNeedVip = 0;
        string[] openTreeParas = itemGroup.OpenTree.Split(new char[]{'|'});
        string[] openTreePara1 = openTreeParas[0].Split(new char[]{','});
        if(openTreePara1[0] != string.Empty)
            openNeedLevel = int.Parse(openTreePara1[1]);
        // With a second condition, the tip uses both limits; if that condition is not VIPLevel,
        // the tip stays empty and no VIP limit applies.
        if(openTreeParas.Length > 1)
        {
            string[] openTreePara2 = openTreeParas[1].Split(new char[]{','});
            if(int.Parse(openTreePara2[0]) == (int)OpenNeedConditionType.VIPLevel)
            {
                openNeedVip = int.Parse(openTreePara2[1]);
                msgTips = string.Format(UIUtil.XLAT("Talent_Txt3"), openNeedLevel, openNeedVip, ((int)TalentGroup.Group2).ToString());
            }
        }
        else            
            msgTips = string.Format(UIUtil.XLAT("Talent_Txt9"), openNeedLevel, ((int)TalentGroup.Group2).ToString());

        // If a limit is unmet, the tip is shown with an empty confirm action and nothing else
        // happens.
        if(UserDataMgr.Instance.Level < openNeedLevel || VIPDataMgr.Instance.VipInfo.level < openNeedVip)
            UIMgr.Instance.MsgBox(msgTips, MB.NO_CANCEL_COMMON, string.Empty, string.Empty).OnConfirm(delegate(){ }); 
        else
        {
            if(!LordTalentDataCenter.Instance.isGroup2Open)
            {
                // OpenNeed is "type,amount". Only a gold price leads to the unlock prompt, and
                // confirming sends the unlock request for group 2. Other price types do nothing,
                // and the view does not switch here.
                string[] openNeed = itemGroup.OpenNeed.Split(new char[]{','});
                if(int.Parse(openNeed[0]) == (int)ItemBaseType.Gold)
                {
                    string str = string.Format(UIUtil.XLAT("Talent_Txt7"), openNeed[1]);
                    UIMgr.Instance.MsgBox(str, MB.NO_CANCEL_COMMON, string.Empty, string.Empty).OnConfirm(delegate(){
                        BaseProxy<LordTalentProxy>.Instance.SendTalentUnlockGroupReq((int)TalentGroup.Group2);});                    
                }
            }
            else
            {
                LordTalentDataCenter.Instance.curGroupID = (int)TalentGroup.Group2;
                InitWindow();
            }
        }
    }
        
    private void OnTalentGroup3Click()
    {
        if(curGroup == (int)TalentGroup.Group3)
            return;           

        // Same flow as group 2, using row index 2, except that the first OpenTree condition counts
        // only when its type is UserLevel and the tip always shows both limits.
        SoltaTo.PB.Table.TalentGroupTypePB itemGroup = LordTalentDataCenter.Instance.GetTalentGroupTypeDataByIndex(2);
        int openNeedLevel = 0;
        int openNeedVip = 0;

        string[] openTreeParas = itemGroup.OpenTree.Split(new char[]{'|'});
        string[] openTreePara1 = openTreeParas[0].Split(new char[]{','});
        if(int.Parse(openTreePara1[0]) == (int)OpenNeedConditionType.UserLevel)
            openNeedLevel = int.Parse(openTreePara1[1]);
        if(openTreeParas.Length > 1)
        {
            string[] openTreePara2 = openTreeParas[1].Split(new char[]{','});
            if(int.Parse(openTreePara2[0]) == (int)OpenNeedConditionType.VIPLevel)
                openNeedVip = int.Parse(openTreePara2[1]);
        }

        if(UserDataMgr.Instance.Level >= openNeedLevel && VIPDataMgr.Instance.VipInfo.level >= openNeedVip)
        {
            if(!LordTalentDataCenter.Instance.isGroup3Open)
            {
                string[] openNeed = itemGroup.OpenNeed.Split(new char[]{','});
                if(int.Parse(openNeed[0]) == (int)ItemBaseType.Gold)
                {
                    string str = string.Format(UIUtil.XLAT("Talent_Txt4"), openNeed[1], ((int)TalentGroup.Group3).ToString());
                    UIMgr.Instance.MsgBox(str, MB.NO_CANCEL_COMMON, string.Empty, string.Empty).OnConfirm(delegate(){
                        BaseProxy<LordTalentProxy>.Instance.SendTalentUnlockGroupReq((int)TalentGroup.Group3);});                    
                }
            }
            else
            {
                LordTalentDataCenter.Instance.curGroupID = (int)TalentGroup.Group3;
                InitWindow();
            }
        }
        else
        {
            string msgTips = string.Format(UIUtil.XLAT("Talent_Txt3"), openNeedLevel, openNeedVip, ((int)TalentGroup.Group3).ToString());
            UIMgr.Instance.MsgBox(msgTips, MB.NO_CANCEL_COMMON, string.Empty, string.Empty).OnConfirm(delegate(){ });
        }
    }

    /// <summary>
    /// Branches on the live count of the reset item. Without the item, the confirm text quotes the
    /// gold price from the label InitWindow filled, and confirming sends the reset notification
    /// only if isEnough held at the last refresh; otherwise a shortage message chosen by needItemID
    /// is shown. With the item held, confirming sends the notification directly.
    /// </summary>
    private void OnResetButtonClick()
    {
        if(ServerDataMgr.Instance.GetItemInfoNum(itemPBData.ID) <= 0)
        {
            string returnTips = string.Format(UIUtil.XLAT("Talent_Txt5"), Trans[resetGoldNum].text);
            UIMgr.Instance.MsgBox(returnTips, MB.NO_CANCEL_COMMON, string.Empty, string.Empty).OnConfirm(delegate(){
                if(isEnough)
                    AppFacade.Instance.SendNotification("click_lord_talent_reset_button");
                else
                {
                    if(needItemID == (int)ItemBaseType.Gold)
                        UIMgr.Instance.MsgBox(LocalizationMgr.GetLanguage("AltarText10"), MB.COMMON, string.Empty, string.Empty);
                    else
                        UIMgr.Instance.MsgBox(LocalizationMgr.GetLanguage("Error8001"), MB.COMMON, string.Empty, string.Empty);
                }
            });
        }
        else
        {
            string returnTips = string.Format(UIUtil.XLAT("Talent_Txt6"));
            UIMgr.Instance.MsgBox(returnTips, MB.NO_CANCEL_COMMON, string.Empty, string.Empty).OnConfirm(delegate(){
                AppFacade.Instance.SendNotification("click_lord_talent_reset_button");
            });
        }
    }

    private void OnActiveButtonClick()
    {
        // Affordability is measured once, when the button is clicked, against the activation_price
        // amount. The price in the message comes from activation_price.
        SoltaTo.PB.Table.ArgsPB activeDataCost = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.ArgsTable>().GetDataByName("activation_price");
        int activeTalentNeedGoldNum = int.Parse(activeDataCost.Value.Split(new char[]{','})[1]);
        bool isActiveEnough = activeTalentNeedGoldNum <= ServerDataMgr.Instance.GetItemInfoBaseNum(ItemBaseType.Gold);
        string msgTips = string.Format(UIUtil.XLAT("Talent_Txt7"), activeDataCost.Value.Split(new char[]{','})[1]);
        // The activation notification is sent only when the gold check above passed; otherwise a
        // shortage message is shown.
        UIMgr.Instance.MsgBox(msgTips, MB.NO_CANCEL_COMMON, string.Empty, string.Empty).OnConfirm(delegate(){
            if(isActiveEnough)
                AppFacade.Instance.SendNotification("active_lord_talent_group");
            else
            {
                if(needItemID == (int)ItemBaseType.Gold)
                    UIMgr.Instance.MsgBox(LocalizationMgr.GetLanguage("AltarText10"), MB.COMMON, string.Empty, string.Empty);
                else
                    UIMgr.Instance.MsgBox(LocalizationMgr.GetLanguage("Error8001"), MB.COMMON, string.Empty, string.Empty);
            }
        });
    }

    /// <summary>
    /// Hides the three tree highlights and then shows the one at path str, so exactly one is
    /// visible when str is one of them.
    /// </summary>
    private void OnTalentButtonClick(string str)
    {
        Trans[fightHighLightSpr].gameObject.SetActive(false);
        Trans[growthHighLightSpr].gameObject.SetActive(false);
        Trans[assistHighLightSpr].gameObject.SetActive(false);
        Trans[str].gameObject.SetActive(true);
    }
        
    /// <summary>
    /// Releases the pooled items, clears the shared group selection and the skill-detail flag, and
    /// rearms the first-open scroll reset before broadcasting PreClose, so listeners see the
    /// cleared state.
    /// </summary>
    public override void OnPreClose()
    {
        ReleaseToPool();
        LordTalentDataCenter.Instance.curGroupID = 0;
        LordTalentDataCenter.Instance.isInitiativeSkillShow = false;
        isFirstOpenWindow = true;

        Broadcast(PreClose);
    }

    /// <summary>
    /// Releases the contents of the three talent item containers; called at the start of InitWindow
    /// and on close.
    /// </summary>
    public void ReleaseToPool()
    {
        UIUtil.ReleaseUIObj(Trans[fightTalentContainer].transform);
        UIUtil.ReleaseUIObj(Trans[growthTalentContainer].transform);
        UIUtil.ReleaseUIObj(Trans[assistTalentContainer].transform);
    }
}
