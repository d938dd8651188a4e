/*
 * Drives the lord detail screen. OnInit registers the child paths with Trans, fills a table from
 * equipment parts to their slot paths, and then wires click handlers; these either broadcast a
 * string event to this window's listeners or send app-wide notifications. InitWindow is the main
 * entry: it stores the LordDetailVO, fills the name, experience and tab labels, loads the hero
 * texture and reads the current strength before drawing the power bar. UpdateActiveEquipList
 * resets the six slots and paints the active equips of this player or of another lord. The
 * quick-buy handlers read curStrength and _lordVO, so until InitWindow runs the experience button
 * only logs an error.
 */
using UnityEngine;
using System.Collections.Generic;
using SoltaTo.PB.Table;

public class LordDetailWindow : UIFullScreen
{
    /// <summary>
    /// Set by InitWindow and read only by OnLordExpClick, which refuses to open the quick-buy
    /// window while it is null.
    /// </summary>
    private LordDetailVO _lordVO;
    /// <summary>
    /// Child paths under this window, used as keys into Trans once they are registered in OnInit.
    /// </summary>
    private const string GoBack = "Top/BackButton";
    private const string NAME_LABEL = "Top/NameSpr/LabelName";
    /// <summary>
    /// Title label filled in Start; it is separate from NAME_LABEL, which shows the lord's own
    /// name.
    /// </summary>
    private const string NameLabel = "Top/NameLabel";
    private const string CLOSE_BTN = "Top/CloseButton";
    private const string POWER_LABEL = "ContainerBottom/ContainerInfo/ContainerPower/LabelPower";
    private const string EXP_LABEL = "ContainerBottom/ContainerInfo/ContainerExp/LabelExp";
    private const string CONTAINERPOWER = "ContainerBottom/ContainerInfo/ContainerPower";
    private const string CONTAINEREXP = "ContainerBottom/ContainerInfo/ContainerExp";
    private const string RANK_LABEL = "ContainerBottom/ContainerInfo/RankBtn/RankLabel";
    private const string SKILL_LABEL = "ContainerBottom/ContainerInfo/SkillBtn/SkillLabel";
    private const string SETTING_LABEL = "ContainerBottom/ContainerInfo/SettingBtn/SettingLabel";
    private const string LORDPROFILE_BTN = "Top/LordProfileBtn";
    private const string POWER_SLIDER = "ContainerBottom/ContainerInfo/ContainerPower/PowerProgress";
    private const string EXP_SLIDER = "ContainerBottom/ContainerInfo/ContainerExp/ExpProgress";

    //Container info
    private const string containerInfo = "ContainerBottom/ContainerInfo";

    //Container other Player info
    private const string otherPlayerInfo = "ContainerBottom/OtherPlayerInfo";
    private const string idLabel = "ContainerBottom/OtherPlayerInfo/IDSpr/Label";
    private const string unionLabel = "ContainerBottom/OtherPlayerInfo/UnionSpr/Label";
    private const string unionCheckBtn = "ContainerBottom/OtherPlayerInfo/UnionSpr/CheckBtn";
    private const string unionCheckLabel = "ContainerBottom/OtherPlayerInfo/UnionSpr/CheckBtn/CheckLabel";
    private const string killScoreLabel = "ContainerBottom/OtherPlayerInfo/KillScoreSpr/Label";
    private const string SEND_MAIL_LABEL = "ContainerBottom/OtherPlayerInfo/SendMailBtn/SendMailLabel";
    private const string ADD_FRIEND_LABEL = "ContainerBottom/OtherPlayerInfo/AddFriendBtn/AddFriendLabel";
    private const string BLACKLIST_LABEL = "ContainerBottom/OtherPlayerInfo/BlackListBtn/BlackListLabel";

    //Container middle
    private const string HERO_TEXTURE = "ContainerMiddle/HeroTexture";

    //Container info in bottom
    private const string RANK_BTN = "ContainerBottom/ContainerInfo/RankBtn";
    private const string skillBtn = "ContainerBottom/ContainerInfo/SkillBtn";
    private const string SETTING_BTN = "ContainerBottom/ContainerInfo/SettingBtn";

    /// <summary>
    /// Six equipment slot paths. Each slot object is expected to have children named quality, icon
    /// and add, which InitEquipView and UpdateActiveEquipList look up by name.
    /// </summary>
    private const string TouKui = "ContainerMiddle/TouKui";
    private const string WuQi = "ContainerMiddle/WuQi";
    private const string KaiJia = "ContainerMiddle/KaiJia";
    private const string ShouTao = "ContainerMiddle/ShouTao";
    private const string XieZi = "ContainerMiddle/XieZi";
    private const string XiangLian = "ContainerMiddle/XiangLian";

    private const string BodyPowerAddBtn = "ContainerBottom/ContainerInfo/ContainerPower/PowerProgress/add";
    private const string ExpAddBtn = "ContainerBottom/ContainerInfo/ContainerExp/ExpProgress/add";

    /// <summary>
    /// Maps each equipment part to its slot path. It is filled once in OnInit and used to find the
    /// slot for an active equip; a part found in equipIdType but absent here makes the dictionary
    /// indexer throw KeyNotFoundException.
    /// </summary>
    private Dictionary<EquipPartID, string> id_ui_mapping = new Dictionary<EquipPartID, string>();

    /// <summary>
    /// Event names passed to Broadcast by the button handlers; listeners on this window match on
    /// these exact strings.
    /// </summary>
    public const string CLOSE = "close";
    public const string LORDPROFILE = "lordProfile";
    public const string RANK = "rank";
    public const string SETTING = "setting";
    public const string SKILL = "skill";

    /// <summary>
    /// Payload of the show_union_information notification sent when the union check button is
    /// clicked.
    /// </summary>
    private int UnionID;

    /// <summary>
    /// InitEvent runs last, after the paths are registered and the part mapping is filled, because
    /// the handlers it binds index Trans with those paths.
    /// </summary>
    protected override void OnInit()
    {
        Trans.Init(new string[] {
            GoBack,
            NAME_LABEL,
            RANK_BTN,
            CLOSE_BTN,
            POWER_LABEL,
            EXP_LABEL,
            CONTAINERPOWER,
            CONTAINEREXP,
            RANK_LABEL,
            SKILL_LABEL,
            SETTING_LABEL,
            LORDPROFILE_BTN,
            //OtherPlayerInfo
            idLabel,
            unionLabel,
            unionCheckLabel,
            killScoreLabel,

            SETTING_BTN,

            TouKui,
            WuQi,
            KaiJia,
            ShouTao,
            XieZi,
            XiangLian,
            BodyPowerAddBtn,
            ExpAddBtn,
        });
        id_ui_mapping.Add(EquipPartID.TouKui, TouKui);
        id_ui_mapping.Add(EquipPartID.WuQi, WuQi);
        id_ui_mapping.Add(EquipPartID.KaiJia, KaiJia);
        id_ui_mapping.Add(EquipPartID.ShouTao, ShouTao);
        id_ui_mapping.Add(EquipPartID.XieZi, XieZi);
        id_ui_mapping.Add(EquipPartID.XiangLian, XiangLian);

        InitEvent();
    }

    /// <summary>
    /// Plain buttons broadcast one of the string constants or send an app-wide notification. The
    /// six slots use AddClickEx instead, so each click also passes the equip type that
    /// EquipDataMgr.equipIdType gives for that slot's part.
    /// </summary>
    void InitEvent()
    {
        Trans[GoBack].onClick = OnBackBtnClick;
        Trans[CLOSE_BTN].onClick = OnCloseBtnClick;
        Trans[SETTING_BTN].onClick = () => Broadcast(SETTING);
        Trans[LORDPROFILE_BTN].onClick = () => Broadcast(LORDPROFILE);
        Trans[RANK_BTN].onClick = () => Broadcast(RANK);

        Trans[unionCheckBtn].onClick = () =>
        {
            AppFacade.Instance.SendNotification("show_union_information", UnionID);
        };

        Trans[TouKui].AddClickEx(OnEquipClick, Singleton<EquipDataMgr>.Instance.equipIdType[EquipPartID.TouKui]);
        Trans[WuQi].AddClickEx(OnEquipClick, Singleton<EquipDataMgr>.Instance.equipIdType[EquipPartID.WuQi]);
        Trans[KaiJia].AddClickEx(OnEquipClick, Singleton<EquipDataMgr>.Instance.equipIdType[EquipPartID.KaiJia]);
        Trans[ShouTao].AddClickEx(OnEquipClick, Singleton<EquipDataMgr>.Instance.equipIdType[EquipPartID.ShouTao]);
        Trans[XieZi].AddClickEx(OnEquipClick, Singleton<EquipDataMgr>.Instance.equipIdType[EquipPartID.XieZi]);
        Trans[XiangLian].AddClickEx(OnEquipClick, Singleton<EquipDataMgr>.Instance.equipIdType[EquipPartID.XiangLian]);

        Trans[skillBtn].onClick = () => Broadcast(SKILL);
        Trans[BodyPowerAddBtn].onClick = OnBodyPowerClick;
        Trans[ExpAddBtn].onClick = OnLordExpClick;
    }

    /// <summary>
    /// Only sets the title text through NameLabel; lord-specific text is written by InitWindow and
    /// UpdateName.
    /// </summary>
    void Start()
    {
        SetTitleName(NameLabel, "Lord");
    }

    /// <summary>
    /// Takes the signed-in user's icon ID from UserDataMgr, not from _lordVO, looks up its resource
    /// name in PlayerImageTable and loads Textures/PlayerAllImage/ plus that name. An unknown icon
    /// ID returns quietly and a missing texture logs an error; in both cases the old texture stays.
    /// </summary>
    public void UpdateHeroTexture()
    {
        int iconID = Singleton<UserDataMgr>.Instance.IconID;
        PlayerImagePB iconInfo = TableDataMgr.GetTable<PlayerImageTable>().GetData(iconID);

        if (iconInfo == null)
        {
            return;
        }
        string imgPath = "Textures/PlayerAllImage/" + iconInfo.Resouce;
        Texture tex = Singleton<ResourceMgr>.Instance.Load<Texture>(imgPath, LoadType.Resources);
        if (null == tex)
        {
            Debuger.LogError("UpdateHeroTexture ResourceMgr.Instance.LoadAsync<Texture> " + imgPath + " texture is null!");
            return;
        }
        Trans[HERO_TEXTURE].texture.mainTexture = tex;
    }

    /// <summary>
    /// Latest strength shown in the power bar; OnBodyPowerClick sends it as the owned count to the
    /// quick-buy window.
    /// </summary>
    private int curStrength;
    /// <summary>
    /// Stores the value before the limit lookup, so the quick-buy button gets the new count even
    /// when the method returns early. Example: power 30 with a limit of 120 shows 30/120 and a
    /// slider value of 0.25.
    /// </summary>
    public void UpdateLordPower(int power)
    {
        curStrength = power;
        int topLimit = 0;
        // The top limit is a hero attribute read by a fixed ID; if the lookup fails, the label and
        // slider keep their previous values.
        if (!Singleton<ServerDataMgr>.Instance.GetHeroAttrByID(20046, out topLimit))
        {
            Debuger.LogError("LordDetailWindow() No Find Lord Strength Top Limit!");
            return;
        }
        Trans[POWER_LABEL].text = curStrength + "/" + topLimit;
        Trans[POWER_SLIDER].sliderValue = (float)curStrength / (float)topLimit;
    }

    /// <summary>
    /// Example: exp 450 of maxExp 600 shows 450/600 and fills 0.75 of the bar. Unlike InitWindow,
    /// the label is written here without bold markup.
    /// </summary>
    public void UpdateLordExp(int exp, int maxExp)
    {
        Trans[EXP_LABEL].text = exp + "/" + maxExp;
        Trans[EXP_SLIDER].sliderValue = (float)exp / (float)maxExp;
    }

    /// <summary>
    /// Shows the own-lord info panel and hides the other-player panel before filling everything
    /// from vo.
    /// </summary>
    public void InitWindow(LordDetailVO vo)
    {
        _lordVO = vo;
        Trans[containerInfo].gameObject.SetActive(true);
        Trans[otherPlayerInfo].gameObject.SetActive(false);
   
        Trans[EXP_LABEL].text = UIUtil.GetBoldBBCodeString(vo.exp + "/" + vo.max_exp);
        Trans[EXP_SLIDER].sliderValue = (float)vo.exp / (float)vo.max_exp;

        // With union name ABC and name Lord1 the label reads (ABC)Lord1; an empty union name shows
        // only the name.
        string name = (vo.union_name == string.Empty) ? vo.name : "(" + vo.union_name + ")" + vo.name;
        Trans[NAME_LABEL].text = UIUtil.GetBoldBBCodeString(name);

        Trans[RANK_LABEL].text = UIUtil.XLAT("Rank", isUpper: true);
        Trans[SKILL_LABEL].text = UIUtil.XLAT("Skill", isUpper: true);
        Trans[SETTING_LABEL].text = UIUtil.XLAT("Setting", isUpper: true);

        UpdateHeroTexture();
        // Strength comes from the lord physical item count kept by ServerDataMgr, not from vo, and
        // UpdateLordPower then draws the label and bar from it.
        curStrength = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.LordPhysical);
        UpdateLordPower(curStrength);
    }

    /// <summary>
    /// Unlike InitWindow, the union prefix here comes from the current user's UnionShortName rather
    /// than from a VO, and no bold markup is applied.
    /// </summary>
    public void UpdateName(string name)
    {
        if (Singleton<UserDataMgr>.Instance.UnionShortName != string.Empty)
        {
            Trans[NAME_LABEL].text = "(" + Singleton<UserDataMgr>.Instance.UnionShortName + ")" + name;
        }
        else
        {
            Trans[NAME_LABEL].text = name;
        }
    }

    /// <summary>
    /// Resets every slot first, so parts without an active equip show their empty look. For each
    /// active equip it finds the matching part, sets that slot's quality frame and icon from the
    /// equip's upper info and hides its add marker. If an equip's type matches no part, the error
    /// is logged and the method returns, so later equips in the list stay undrawn.
    /// </summary>
    public void UpdateActiveEquipList(bool bOtherLord)
    {
        InitEquipView();

        List<EquipVO> activeList = bOtherLord ? Singleton<EquipDataMgr>.Instance.AllOtherActiveEquips : Singleton<EquipDataMgr>.Instance.AllActiveEquips;
        foreach (EquipVO eqpVO in activeList)
        {
            EquipPartID id = EquipPartID.None;
            // Reverse lookup over the dictionary: the first part key whose type value equals
            // eqpVO.type is used.
            foreach (EquipPartID key in Singleton<EquipDataMgr>.Instance.equipIdType.Keys)
            {
                if (Singleton<EquipDataMgr>.Instance.equipIdType[key] == eqpVO.type)
                {
                    id = key;
                    break;
                }
            }
            if (EquipPartID.None == id)
            {
                Debuger.LogError("UpdateActiveEquipList - could not find the id of type:" + eqpVO.type);
                return;
            }

            EquipDataMgr.UpperInfo info = Singleton<EquipDataMgr>.Instance.GetUpperInfoBySvrId(eqpVO.ser_id);
            Trans[id_ui_mapping[id]].transform.Find("quality").GetComponent<UISprite>().spriteName = Singleton<EquipUtl>.Instance.GetQualitySpriteName(info.equipQuality);
            Trans[id_ui_mapping[id]].transform.Find("icon").GetComponent<UISprite>().spriteName = info.equipIcon;
            Trans[id_ui_mapping[id]].transform.Find("add").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Puts every slot back to its empty state: the quality sprite for level 1, the add marker
    /// shown, and a fixed placeholder icon for each part.
    /// </summary>
    private void InitEquipView()
    {
        foreach (string path in id_ui_mapping.Values)
        {
            Trans[path].transform.Find("quality").GetComponent<UISprite>().spriteName = Singleton<EquipUtl>.Instance.GetQualitySpriteName(1);
            Trans[path].transform.Find("add").gameObject.SetActive(true);
        }

        Trans[TouKui].transform.Find("icon").GetComponent<UISprite>().spriteName = "ZB_TK0";
        Trans[KaiJia].transform.Find("icon").GetComponent<UISprite>().spriteName = "ZB_KJ0";
        Trans[XieZi].transform.Find("icon").GetComponent<UISprite>().spriteName = "ZB_XZ0";
        Trans[WuQi].transform.Find("icon").GetComponent<UISprite>().spriteName = "ZB_WQ0";
        Trans[ShouTao].transform.Find("icon").GetComponent<UISprite>().spriteName = "ZB_ST0";
        Trans[XiangLian].transform.Find("icon").GetComponent<UISprite>().spriteName = "ZB_XL0";
    }

    /// <summary>
    /// t is the equip type bound in InitEvent. The equip list is requested only if EquipProxy has
    /// not queried it yet, and the equip window opens for t in either case without waiting for a
    /// reply.
    /// </summary>
    void OnEquipClick(GameObject obj,int t)
    {
        EquipProxy eqProxy = AppFacade.Instance.RetrieveProxy(EquipProxy.NAME) as EquipProxy;
        if (!eqProxy.queriedEquipList)
        {
            eqProxy.SendEquipListReq(t);
        }
        AppFacade.Instance.SendNotification("OPEN_EQUIP_WINDOW", t);
    }

    /// <summary>
    /// Shows a toast with the other lord's equip name and level for type t, for example "Sword
    /// (Lv:5)"; nothing happens if that lord has no active equip of that type.
    /// </summary>
    private void OnOtherLordEquipClick(GameObject obj, int t)
    {
        EquipVO activeEqpVO = Singleton<EquipDataMgr>.Instance.GetOthersActiveEquipByType(t);
        if (null != activeEqpVO)
        {
            EquipDataMgr.UpperInfo pInfo = Singleton<EquipDataMgr>.Instance.GetUpperInfoBySvrId(activeEqpVO.ser_id);
            if (null != pInfo)
            {
                string msg = string.Format("{0} (Lv:{1})", pInfo.equipName, pInfo.equipLvl);
                Singleton<UIMgr>.Instance.Toast(msg);
            }
            else
            {
                Debuger.LogError("OnOtherLordEquipClick Failed to GetUpperInfoBySvrId:" + activeEqpVO.ser_id);
                return;
            }
        }
    }

    /// <summary>
    /// Broadcasts PreClose after the base handling, so listeners can drop their references to this
    /// window.
    /// </summary>
    public override void OnPreClose()
    {
        base.OnPreClose();
        Broadcast(PreClose);
    }

    /// <summary>
    /// Opens the quick-buy window for a fixed item ID. Unlike OnLordExpClick, it passes false and
    /// fills ownNum with curStrength instead of lvlUpVO.
    /// </summary>
    void OnBodyPowerClick()
    {
        QuickBuyMsgBody msgBody = new QuickBuyMsgBody(1114, false);
        msgBody.ownNum = curStrength;
        AppFacade.Instance.SendNotification("open_quickbuyuse_window", msgBody);
    }

    /// <summary>
    /// Depends on _lordVO from InitWindow, since its level, exp and max exp go into msgBody.lvlUpVO
    /// for the quick-buy window.
    /// </summary>
    void OnLordExpClick()
    {
        if (_lordVO == null)
        {
            Debuger.LogError("OnLordExpClick _lordVO is null!");
            return;
        }
        QuickBuyMsgBody msgBody = new QuickBuyMsgBody(1111, true);
        msgBody.lvlUpVO.Init(_lordVO.lv, _lordVO.exp, _lordVO.max_exp);      
        AppFacade.Instance.SendNotification("open_quickbuyuse_window", msgBody);
    }
}
