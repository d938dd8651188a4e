/*
 * Shows one troop in the building view: player name, soldier total, a recall or repatriate button
 * and a detail arrow. mClickState records whether this row's detail panel is open. A click
 * broadcasts show or hide with the player id and Sort. When another row opens its panel, open rows
 * close their arrow. RefreshView must run first, because it creates mTrans.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using SoltaTo.Map;

public class UnionLookItem : MonoBehaviour
{
    private const string avatar_spr = "avatarSpr";
    private const string name_lbl = "nameLbl";
    private const string troop_lbl = "troopLbl";
    private const string recall_btn = "recallBtn";
    private const string detail_btn = "detailBtn";
    private const string recall_lbl = "recallBtn/lbl";

    private UITransContainer mTrans;
    /// <summary>
    /// True while this row's detail panel is open; it sets the arrow's rotation.
    /// </summary>
    private bool mClickState = false;
    private TroopInfo mInfo;

    public int BuildID { get; set; }
    /// <summary>
    /// Index in the parent table, set by the window after all rows exist and used to place the
    /// detail panel.
    /// </summary>
    public int Sort { get; set; }

    void Awake()
    {
    }

    /// <summary>
    /// Creates a new container and click handlers on each RefreshView.
    /// </summary>
    public void SetTrans()
    {
        mTrans = new UITransContainer(this.transform);
        mTrans[recall_btn].onClick = OnRecallBtnClick;
        mTrans[detail_btn].onClick = OnDetailBtnClick;
    }

    /// <summary>
    /// The player's own troop sends a quit request for the building; any other troop is repatriated
    /// by player id.
    /// </summary>
    void OnRecallBtnClick()
    {
        if (Singleton<UserDataMgr>.Instance.IsSelf(mInfo.pinfo.id))
        {
            BaseProxy<MarchProxy>.Instance.SendQuitEntityReq(BuildID);
        }
        else
        {
            BaseProxy<MarchProxy>.Instance.SendRepatriateReq(BuildID, mInfo.pinfo.id);
        }
    }
    
    public void OnEnable()
    {
        Singleton<GlobalEventMgr>.Instance.AddListener<TroopVO>("ShowBuildLookDetailItem", OnShowItemMsg);
    }

    public void OnDisable()
    {
        Singleton<GlobalEventMgr>.Instance.RemoveListener<TroopVO>("ShowBuildLookDetailItem", OnShowItemMsg);
    }

    /// <summary>
    /// Closes this row's arrow only when it is open and another player's panel was requested.
    /// </summary>
    protected void OnShowItemMsg(TroopVO VO)
    {
        if (VO.ID != mInfo.pinfo.id && mClickState)
        {
            mClickState = !mClickState;
            RefreshArrowSprite();
        }
    }

    /// <summary>
    /// The recall button shows only if PrivilegeMgr allows it for this player and the owning union.
    /// The player's own row moves to the front.
    /// </summary>
    public void RefreshView(TroopInfo Info, int BuildOwnerUnionID)
    {
        mInfo = Info;
        SetTrans();
        SetPlayerName(Info.pinfo.name);
        int troopNum = Singleton<SoldierDataMgr>.Instance.CalSoldierSum(Info.soldiers);
        SetTroopDesc(troopNum);
        bool bVisibility = Singleton<PrivilegeMgr>.Instance.IsCorrespondRepatriate(Info.pinfo, BuildOwnerUnionID);
        SetRecallBtnVisibility(bVisibility);
        RefreshRecallView();
        bool IsSelf = Singleton<UserDataMgr>.Instance.IsSelf(Info.pinfo.id);      
        FirstPrioritySelf(IsSelf);
    }

    void RefreshRecallView()
    {
        if (mInfo.pinfo.id == Singleton<UserDataMgr>.Instance.UserID)
        {
            mTrans[recall_lbl].text = "[B]" + UIUtil.XLAT("MassRecall") + "[-]";
        }
        else
        {
            mTrans[recall_lbl].text = "[B]" + UIUtil.XLAT("Repatriation") + "[-]";
        }
    }

    void FirstPrioritySelf(bool IsSelf)
    {
        if (IsSelf)
        {
            this.transform.SetAsFirstSibling();
        }
    }

    /// <summary>
    /// The broadcast goes out before the state flips, so the event matches the action taken. The
    /// row's own show handler ignores its own id.
    /// </summary>
    void OnDetailBtnClick()
    {
        TroopVO VO = new TroopVO();
        VO.ID = mInfo.pinfo.id;
        VO.Sort = Sort;

        if (mClickState)
        {
            Singleton<GlobalEventMgr>.Instance.Broadcast<TroopVO>("HideBuildLookDetailItem", VO);
        }
        else
        {
            Singleton<GlobalEventMgr>.Instance.Broadcast<TroopVO>("ShowBuildLookDetailItem", VO);
        }

        mClickState = !mClickState;
        RefreshArrowSprite();
    }

    /// <summary>
    /// Open points the arrow down by turning it -90° about z; closed resets it.
    /// </summary>
    void RefreshArrowSprite()
    {
        if (mClickState)
        {
            mTrans[detail_btn].transform.localRotation = Quaternion.Euler(0, 0, -90);
        }
        else
        {
            mTrans[detail_btn].transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
    }

    public void SetRecallBtnVisibility(bool bVisibility)
    {
        mTrans[recall_btn].activeSelf = bVisibility;
    }

    public void SetAvatarSpr(string strAvatar)
    {
        mTrans[avatar_spr].spriteName = strAvatar;
    }

    public void SetTroopDesc(int troopNum)
    {
        mTrans[troop_lbl].text = "[F5F0B7]" + UIUtil.XLAT("ExpeditionTroops") + " : [-]" + troopNum;
    }

    public void SetPlayerName(string strPlayerName)
    {
        mTrans[name_lbl].text = strPlayerName;
    }
}
