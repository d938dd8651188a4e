/*
 * Shows another player's details: name with union tag, power, union, kill score, a portrait
 * texture and six equipment slots. InitWindow_OtherPlayer fills the labels from the record, loads
 * the portrait, then binds the slots. If equipment is hidden, every slot shows a toast saying so;
 * for an ally, an occupied slot opens a detail window; otherwise every slot toasts the item's name
 * and level. id_ui_mapping links each equipment part to its slot path and is used both to paint
 * slot sprites and to bind clicks. The back, close, profile, union and mail buttons either close
 * the window, broadcast an event for the mediator or send notifications directly.
 */
using UnityEngine;

using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using System.Collections.Generic;

public class OtherLordDetailWindow : UIFullScreen
{
    const string GoBack         = "Top/BackButton";
    const string NAME_LABEL     = "Top/NameSpr/LabelName";
    const string NameLabel      = "Top/NameLabel";
    const string CLOSE_BTN      = "Top/CloseButton";
    const string LORDPROFILE_BTN = "Top/LordProfileBtn";
    
    const string otherPlayerInfo = "ContainerBottom/OtherPlayerInfo";
    const string ZhanLiLbl = "ContainerBottom/OtherPlayerInfo/ZhanLi/Label";
    const string unionLabel = "ContainerBottom/OtherPlayerInfo/UnionSpr/Label";
    const string unionCheckBtn = "ContainerBottom/OtherPlayerInfo/UnionSpr/CheckBtn";
    const string unionCheckLabel = "ContainerBottom/OtherPlayerInfo/UnionSpr/CheckBtn/CheckLabel";
    const string killScoreLabel = "ContainerBottom/OtherPlayerInfo/KillScoreSpr/Label";
    const string SendMailBtn = "ContainerBottom/OtherPlayerInfo/SendMailBtn";
    const string SEND_MAIL_LABEL = "ContainerBottom/OtherPlayerInfo/SendMailBtn/SendMailLabel";
    const string ADD_FRIEND_LABEL = "ContainerBottom/OtherPlayerInfo/AddFriendBtn/AddFriendLabel";
    const string BLACKLIST_LABEL = "ContainerBottom/OtherPlayerInfo/BlackListBtn/BlackListLabel";

    const string Hero_Texture   = "ContainerMiddle/HeroTexture";
    const string TouKui         = "ContainerMiddle/TouKui";
    const string WuQi           = "ContainerMiddle/WuQi";
    const string KaiJia         = "ContainerMiddle/KaiJia";
    const string ShouTao        = "ContainerMiddle/ShouTao";
    const string XieZi          = "ContainerMiddle/XieZi";
    const string XiangLian      = "ContainerMiddle/XiangLian";

    /// <summary>
    /// Event names this window broadcasts; the mediator subscribes to LORDPROFILE.
    /// </summary>
    public const string LORDPROFILE = "lordProfile";
    public const string CLOSE = "close";

    /// <summary>
    /// Set by InitWindow_OtherPlayer and read later by the union check button and the send-mail
    /// button.
    /// </summary>
    int         UnionID;
    string      userName;

    /// <summary>
    /// Maps each equipment part to its slot's child path; filled once in OnInit, so a second OnInit
    /// would throw on the duplicate keys.
    /// </summary>
    private Dictionary<EquipPartID, string> id_ui_mapping = new Dictionary<EquipPartID, string>();

    

    protected override void OnInit()
    {
        
        Trans.Init(new string[]{GoBack, NAME_LABEL, CLOSE_BTN, LORDPROFILE_BTN, 
            SendMailBtn, SEND_MAIL_LABEL, ADD_FRIEND_LABEL, BLACKLIST_LABEL, ZhanLiLbl, 
            unionLabel, unionCheckLabel, killScoreLabel,
            TouKui, WuQi, KaiJia, ShouTao, XieZi, XiangLian
        });
        id_ui_mapping.Add(EquipPartID.TouKui, TouKui);
        id_ui_mapping.Add(EquipPartID.WuQi, WuQi);
        id_ui_mapping.Add(EquipPartID.KaiJia, KaiJia);
        id_ui_mapping.Add(EquipPartID.ShouTao, ShouTao);
        id_ui_mapping.Add(EquipPartID.XieZi, XieZi);
        id_ui_mapping.Add(EquipPartID.XiangLian, XiangLian);

        InitEvent();
    }

    void InitEvent()
    {
        Trans[GoBack].onClick           = OnBackBtnClick;
        Trans[CLOSE_BTN].onClick        = OnCloseBtnClick;
        Trans[unionCheckBtn].onClick    = OnUnionCheckButtonClick;

        // The profile button only broadcasts; the mediator turns this into a notification carrying
        // the shown user id.
        Trans[LORDPROFILE_BTN].onClick = delegate ()
        {
            Broadcast(LORDPROFILE);
        };

        // userName is read when the button is clicked, so mail goes to the player last shown by
        // InitWindow_OtherPlayer.
        Trans[SendMailBtn].onClick = delegate ()
        {
            AppFacade.Instance.SendNotification("ShowMailWriteWindow", new string[1] { userName });
        };
    }

    void Start()
    {
        SetTitleName(NameLabel, "Lord");
    }
    
    /// <summary>
    /// Fills the labels, stores the union id and name for the buttons, loads the portrait, then
    /// chooses the slot behaviour from show_equips and is_ally.
    /// </summary>
    public void InitWindow_OtherPlayer(OtherLordDetailVO vo)
    {
        Trans[otherPlayerInfo].gameObject.SetActive(true);
        
        Trans[ZhanLiLbl].text = vo.power.ToString();
        Trans[unionLabel].text = UIUtil.XLAT("Union") + "：" + vo.union_name;
        Trans[killScoreLabel].text = UIUtil.XLAT("KillScore") + ":" + DataUtil.NumberFormat(vo.kill_score);
        Trans[unionCheckLabel].text = UIUtil.XLAT("Check"); 

        UnionID = vo.union_id;
        userName = vo.name;

        // An empty union name gives the bare name; union "ABC" and name "Lord" give "(ABC)Lord",
        // wrapped in bold BBCode.
        string playName = vo.union_name == string.Empty ? vo.name : "(" + vo.union_name + ")" + vo.name;
        Trans[NAME_LABEL].text = UIUtil.GetBoldBBCodeString(playName);

        Trans[SEND_MAIL_LABEL].text = UIUtil.XLAT("SendPlayerEmail");
        Trans[ADD_FRIEND_LABEL].text = UIUtil.XLAT("AddFriend");
        Trans[BLACKLIST_LABEL].text = UIUtil.XLAT("BlackList");

        //Image
        UpdateHeroTexture(vo.icon_id);

        List<EquipVO> temp = Singleton<EquipDataMgr>.Instance.GetEquipVO(vo.active_equips);
        // With equipment shown, click handlers are bound first and the slot sprites then painted
        // from EquipDataMgr.AllOtherActiveEquips rather than from vo directly.
        if (vo.show_equips)
        {
            if (vo.is_ally)
            {
                ViewAllyLordEquiping();
            }
            else
            {
                ViewOtherLordEquipingOnly();
            }

            UpdateActiveEquipList();
        }
        else
        {
            OtherLordDoseNotShowEquip();
        }
    }

    public void UpdateName(string name)
    {
        Trans[NAME_LABEL].text = name;
    }
    
    /// <summary>
    /// A missing image row returns without logging; a missing texture at "Textures/PlayerAllImage/"
    /// plus the row's resource name logs an error; in both cases the current texture stays.
    /// </summary>
    public void UpdateHeroTexture(int iconID)
    {
        PlayerImagePB data = TableDataMgr.GetTable<PlayerImageTable>().GetData(iconID);
        if (null == data)
        {
            return;
        }

        string path = "Textures/PlayerAllImage/" + data.Resouce;
        Texture texture = ResourceMgr.Instance.Load<Texture>(path);
        if (null == texture)
        {
            Debuger.LogError("UpdateHeroTexture ResourceMgr.Instance.LoadAsync<Texture> " + path + " texture is null!");
            return;
        }
        Trans[Hero_Texture].texture.mainTexture = texture;
    }

    void OnUnionCheckButtonClick()
    {
        // A union id of 0 means the player is in no alliance, so a localized toast is shown
        // instead of opening the union page.
        if (UnionID != 0)
        {
            AppFacade.Instance.SendNotification("show_union_information", UnionID);
        }
        else
        {
            string str = UIUtil.XLAT("NotJoinAlliance");
            Singleton<UIMgr>.Instance.Toast(str);
        }
    }

    /////////////////////////////////////////active equips
    public void UpdateActiveEquipList()
    {
        // Every slot is reset to its default look first, so parts without an active equip keep the
        // empty sprites.
        InitEquipView();

        List<EquipVO> equips = Singleton<EquipDataMgr>.Instance.AllOtherActiveEquips;
        foreach (EquipVO vo in equips)
        {
            EquipPartID id = EquipPartID.None;
            // Reverse lookup: equipIdType maps part to type, so the first part whose type equals
            // the equip's type is taken.
            foreach (EquipPartID key in Singleton<EquipDataMgr>.Instance.equipIdType.Keys)
            {
                if (Singleton<EquipDataMgr>.Instance.equipIdType[key] == vo.type)
                {
                    id = key;
                    break;
                }
            }
            // An equip whose type matches no part stops the whole loop, so equips later in the
            // list are not painted.
            if (id == EquipPartID.None)
            {
                Debuger.LogError("UpdateActiveEquipList - could not find the id of type:" + vo.type);
                return;
            }
            EquipDataMgr.UpperInfo upper = Singleton<EquipDataMgr>.Instance.GetUpperInfoBySvrId(vo.ser_id, true);
            (Trans[id_ui_mapping[id]].transform.Find("quality")).GetComponent<UISprite>().spriteName = Singleton<EquipUtl>.Instance.GetQualitySpriteName(upper.equipQuality);
            (Trans[id_ui_mapping[id]].transform.Find("icon")).GetComponent<UISprite>().spriteName = upper.equipIcon;
        }
    }
    /// <summary>
    /// Sets every slot's quality frame to the white quality sprite and each icon to its part's
    /// fixed default sprite.
    /// </summary>
    private void InitEquipView()
    {
        foreach (string childName in id_ui_mapping.Values)
        {
            (Trans[childName].transform.Find("quality")).GetComponent<UISprite>().spriteName = Singleton<EquipUtl>.Instance.GetQualitySpriteName((int)EquipQualityType.EQUIP_BASE_QUALITY_WHITE);
        }

        (Trans[TouKui].transform.Find("icon")).GetComponent<UISprite>().spriteName = "ZB_TK0";
        (Trans[KaiJia].transform.Find("icon")).GetComponent<UISprite>().spriteName = "ZB_KJ0";
        (Trans[XieZi].transform.Find("icon")).GetComponent<UISprite>().spriteName = "ZB_XZ0";
        (Trans[WuQi].transform.Find("icon")).GetComponent<UISprite>().spriteName = "ZB_WQ0";
        (Trans[ShouTao].transform.Find("icon")).GetComponent<UISprite>().spriteName = "ZB_ST0";
        (Trans[XiangLian].transform.Find("icon")).GetComponent<UISprite>().spriteName = "ZB_XL0";
    }
    /// <summary>
    /// t is the equip type bound by ViewAllyLordEquiping; the equip, its upper info and its lower
    /// info must all exist, otherwise an error is logged and nothing opens.
    /// </summary>
    private void OnAllyLordEquipClick(GameObject obj, int t)
    {
        EquipVO vo_1 = Singleton<EquipDataMgr>.Instance.GetOthersActiveEquipByType(t);
        if (vo_1 == null)
        {
            Debuger.LogError(string.Format("OnAllyLordEquipClick GetOthersActiveEquipByType:{0} return NULL!", t));
            return;
        }
        EquipDataMgr.UpperInfo upinfo = Singleton<EquipDataMgr>.Instance.GetUpperInfoBySvrId(vo_1.ser_id, true);
        if (upinfo == null)
        {
            Debuger.LogError(string.Format("OnAllyLordEquipClick GetUpperInfoBySvrId:{0} return NULL!", vo_1.ser_id));
            return;
        }
        EquipDataMgr.LowerInfo lowinfo = Singleton<EquipDataMgr>.Instance.GetLowerInfoBySvrId(vo_1.ser_id, true);
        if (lowinfo == null)
        {
            Debuger.LogError(string.Format("OnAllyLordEquipClick GetLowerInfoBySvrId:{0} return NULL!", vo_1.ser_id));
            return;
        }
        // The detail window loads asynchronously; the callback fills it with the info captured
        // above, or logs if loading failed.
        Singleton<UIMgr>.Instance.PushUIAsync<AllyLordEquipWnd>("Prefabs/UI/Panel/LordDetail/AllyLordEquipWnd", delegate(AllyLordEquipWnd a)
        {
            if (a != null)
            {
                a.UpdateInfo(upinfo.equipName, upinfo.equipLvl, upinfo.equipQuality, upinfo.equipIcon, lowinfo.attributeDescs, lowinfo.attributeNumbers);
            }
            else
            {
                Debuger.LogError("OnAllyLordEquipClick load AllyLordEquipWnd Error!");
            }
        }, UIMgr.Layer.UI);
    }
    /// <summary>
    /// For non-allies only a toast with name and level is shown, e.g. "Sword (Lv:5)"; an empty slot
    /// produces no reaction.
    /// </summary>
    private void OnOtherLordEquipClick(GameObject obj, int t)
    {
        EquipVO vo_1 = Singleton<EquipDataMgr>.Instance.GetOthersActiveEquipByType(t);
        if (vo_1 != null)
        {
            EquipDataMgr.UpperInfo upinfo = Singleton<EquipDataMgr>.Instance.GetUpperInfoBySvrId(vo_1.ser_id, true);
            if (upinfo != null)
            {
                string s = string.Format("{0} (Lv:{1})", upinfo.equipName, upinfo.equipLvl);
                Singleton<UIMgr>.Instance.Toast(s);
            }
            else
            {
                Debuger.LogError("OnOtherLordEquipClick Failed to GetUpperInfoBySvrId:" + vo_1.ser_id);
                return;
            }
        }
    }
    private void OnOtherLordDoseNotShowEquip(GameObject obj, int t)
    {
        string s = UIUtil.XLAT("PlayerDoesNOTShowEquips");
        Singleton<UIMgr>.Instance.Toast(s);
    }
    /// <summary>
    /// Only slots holding an active equip get a handler; the equip's type is cast straight to a
    /// part, and an unknown part logs and stops binding the rest.
    /// </summary>
    public void ViewAllyLordEquiping()
    {
        List<EquipVO> equips = Singleton<EquipDataMgr>.Instance.AllOtherActiveEquips;
        foreach (EquipVO vo_3 in equips)
        {
            EquipPartID id = (EquipPartID)vo_3.type;
            if (!id_ui_mapping.ContainsKey(id))
            {
                Debuger.LogError(string.Format("ViewAllyLordEquiping Unexpected key:{0} in id_ui_mapping!", vo_3.type));
                return;
            }
            // The click parameter is the part's equip type from equipIdType, which
            // OnAllyLordEquipClick uses to find the equip.
            Trans[id_ui_mapping[id]].AddClickEx(OnAllyLordEquipClick, Singleton<EquipDataMgr>.Instance.equipIdType[id]);
        }
    }
    /// <summary>
    /// All six slots are bound regardless of whether they hold an item; each passes its part's
    /// equip type as the click parameter.
    /// </summary>
    public void ViewOtherLordEquipingOnly()
    {
        Trans[TouKui].AddClickEx(OnOtherLordEquipClick, Singleton<EquipDataMgr>.Instance.equipIdType[EquipPartID.TouKui]);

        Trans[WuQi].AddClickEx(OnOtherLordEquipClick, Singleton<EquipDataMgr>.Instance.equipIdType[EquipPartID.WuQi]);

        Trans[KaiJia].AddClickEx(OnOtherLordEquipClick, Singleton<EquipDataMgr>.Instance.equipIdType[EquipPartID.KaiJia]);

        Trans[ShouTao].AddClickEx(OnOtherLordEquipClick, Singleton<EquipDataMgr>.Instance.equipIdType[EquipPartID.ShouTao]);

        Trans[XieZi].AddClickEx(OnOtherLordEquipClick, Singleton<EquipDataMgr>.Instance.equipIdType[EquipPartID.XieZi]);

        Trans[XiangLian].AddClickEx(OnOtherLordEquipClick, Singleton<EquipDataMgr>.Instance.equipIdType[EquipPartID.XiangLian]);
    }
    public void OtherLordDoseNotShowEquip()
    {
        // The parameter 0 is ignored by the handler, which shows the same toast for every slot.
        Trans[TouKui].AddClickEx(OnOtherLordDoseNotShowEquip, 0);

        Trans[WuQi].AddClickEx(OnOtherLordDoseNotShowEquip, 0);

        Trans[KaiJia].AddClickEx(OnOtherLordDoseNotShowEquip, 0);

        Trans[ShouTao].AddClickEx(OnOtherLordDoseNotShowEquip, 0);

        Trans[XieZi].AddClickEx(OnOtherLordDoseNotShowEquip, 0);

        Trans[XiangLian].AddClickEx(OnOtherLordDoseNotShowEquip, 0);
    }

    /////////////////////////////////////////active equips

    public override void OnPreClose()
    {
        // The base close work runs first, then PreClose is broadcast so the mediator can detach
        // its listeners and drop its reference.
        base.OnPreClose();

        Broadcast(PreClose);
    }
}
