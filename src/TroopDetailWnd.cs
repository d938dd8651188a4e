/*
 * Builds a vertical troop breakdown inside a scroll view by cloning template rows from the table
 * (a statics row, tip rows, group rows and separators), caching each clone in a field and
 * parenting it under the table. Create is for the first showing: it fills every row, lays out the
 * table, resets the scroll view and sizes the table's box collider. Refresh repeats the fill,
 * layout and sizing but keeps the scroll offset, and it reuses the cached clones. Each pass
 * reloads the four soldier lists and the trap list from TDMgr and hides empty soldier groups. It
 * also shows or hides each soldier group's separator depending on which later groups hold
 * soldiers.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using SoltaTo.PB.Proto;

/// <summary>
/// 烽烟四起.兵种垂直滚动视图页面
/// </summary>
public class TroopDetailWnd : UIFullScreen
{
    #region name
    /// <summary>
    /// These paths are keys into Trans; the three top/ paths hold the same text as the literals
    /// used in InitEvent and Start.
    /// </summary>
    public const string scrollview = "containerSV/scrollview";
    public const string table = "containerSV/scrollview/table";
    /// <summary>
    /// Template rows: CreateGO clones these four objects, and each clone is added to the same table
    /// while the template stays where it is.
    /// </summary>
    public const string statics_item = "containerSV/scrollview/table/itemStatics";
    public const string tip_item = "containerSV/scrollview/table/itemTip";
    public const string group_item = "containerSV/scrollview/table/itemGroup";
    public const string seperate_item = "containerSV/scrollview/table/itemSeperate";
    public const string back_btn = "top/backBtn";
    public const string close_btn = "top/closeBtn";
    public const string title_name = "top/nameLbl";
    #endregion

    #region 缓存
    /// <summary>
    /// Cached clones are null until the first refresh creates them; later passes reuse them, so
    /// each row is cloned once for the life of the window.
    /// </summary>
    private TDStaticItem StaticItem;
    private TDTipItem SoldierTipItem;
    private TDGroupItem InfantryGroupItem;
    private TDGroupItem CavalryGroupItem;
    private TDGroupItem ArcherGroupItem;
    private TDGroupItem ChariotGroupItem;
    private TDTipItem TrapTipItem;
    private TDGroupItem TrapGroupItem;
    /// <summary>
    /// Separator clones are created lazily by GetSeperateObj and only toggled on or off after that.
    /// </summary>
    private GameObject mInfantrySeperateGO;
    private GameObject mCavalrySeperateGO;
    private GameObject mArcherSeperateGO;
    #endregion

    #region 成员变量
    /// <summary>
    /// 数据：步兵集合
    /// </summary>
    private List<SoldierInfo> mInfantryDataLst;
    /// <summary>
    /// 数据：骑兵集合
    /// </summary>
    private List<SoldierInfo> mCavalryDataLst;
    /// <summary>
    /// 数据：弓箭兵集合
    /// </summary>
    private List<SoldierInfo> mArcherDataLst;
    /// <summary>
    /// 数据：战车集合
    /// </summary>
    private List<SoldierInfo> mChariotDataLst;
    /// <summary>
    /// 不存在标志
    /// </summary>
    private const int cErrorCode = -1;
    /// <summary>
    /// 步兵数据
    /// </summary>
    private int mInfantryCount;
    /// <summary>
    /// 骑兵数据
    /// </summary>
    private int mCavalryCount;
    /// <summary>
    /// 弓箭兵数据
    /// </summary>
    private int mArcherCount;
    /// <summary>
    /// 战车兵数据
    /// </summary>
    private int mChariotCount;
    #endregion

    //因为存在透明占位符sprite，所以碰撞体需要忽略
    private const string ExceptName = "avatarSpr";

    #region 初始化
    protected override void OnInit()
    {
        // Trans must be initialised before InitEvent, which looks up the button paths through it.
        Trans.Init();
        InitEvent();
    }

    /// <summary>
    /// 初始化UI按钮事件
    /// </summary>
    private void InitEvent()
    {
        Trans["top/backBtn"].onClick = OnBackBtnClick;
        Trans["top/closeBtn"].onClick = OnCloseBtnClick;
    }

    private void Start()
    {
        SetTitleName("top/nameLbl", "TroopDetails");
    }
    #endregion

    #region 生命周期
    /// <summary>
    /// 界面第一次加载的时候创建
    /// </summary>
    public void Create()
    {
        // Order matters: rows must be filled and attached before the table lays them out, and the
        // layout must finish before the collider measures the table's bounds.
        RefreshBase();
        Reposition();
        CalBoxCollider();
    }

    /// <summary>
    /// 界面第N次加载的时候刷新
    /// </summary>
    public void Refresh()
    {
        RefreshBase();
        // Only the table is repositioned here; unlike Create, the scroll view keeps its current
        // offset.
        Trans[table].table.Reposition();
        CalBoxCollider();
    }

    /// <summary>
    /// 刷新基础UI
    /// </summary>
    private void RefreshBase()
    {
        // Soldier data comes first because the soldier views and separators read the lists and
        // per-type fields it sets. On the first pass this order also fixes the attach order:
        // statics, soldier tip, infantry, its separator, cavalry, its separator, archer, its
        // separator, chariot, trap tip, trap group.
        RefreshSoldierData();
        RefreshStaticsView();
        RefreshComTipView();
        RefreshSoldierView();
        RefreshTrapTipView();
        RefreshTrapView();
    }

    /// <summary>
    /// 刷新军队数据
    /// </summary>
    private void RefreshSoldierData()
    {
        //初始化数据
        mInfantryDataLst = Singleton<TDMgr>.Instance.GetLstBySoldierType(SoldierType.Infantry);
        mCavalryDataLst = Singleton<TDMgr>.Instance.GetLstBySoldierType(SoldierType.Cavalry);
        mArcherDataLst = Singleton<TDMgr>.Instance.GetLstBySoldierType(SoldierType.Range);
        mChariotDataLst = Singleton<TDMgr>.Instance.GetLstBySoldierType(SoldierType.Chariot);

        // These fields are markers for the separator checks, not soldier counts: each holds the
        // type's enum value when its list has entries, and cErrorCode (-1) when the list is empty.
        mInfantryCount = mInfantryDataLst.Count != 0 ? (int)SoldierType.Infantry : cErrorCode;
        mCavalryCount = mCavalryDataLst.Count != 0 ? (int)SoldierType.Cavalry : cErrorCode;
        mArcherCount = mArcherDataLst.Count != 0 ? (int)SoldierType.Range : cErrorCode;
        mChariotCount = mChariotDataLst.Count != 0 ? (int)SoldierType.Chariot : cErrorCode;
    }

    /// <summary>
    /// 获取 Item对象
    /// </summary>
    private T GetScriptObj<T>(TDDetailType Type) where T : MonoBehaviour
    {
        // The type argument must match the item class cached for that detail type; on a mismatch,
        // or an unknown detail type, this returns null and the caller's Refresh throws.
        switch (Type)
        {
            case TDDetailType.Statics:
                return GetScriptObj<TDStaticItem>(ref StaticItem, TDItemType.Statics) as T;
            case TDDetailType.SoldierTip:
                return GetScriptObj<TDTipItem>(ref SoldierTipItem, TDItemType.Tip) as T;
            case TDDetailType.InfantryGroup:
                return GetScriptObj<TDGroupItem>(ref InfantryGroupItem, TDItemType.Group) as T;
            case TDDetailType.CavalryGroup:
                return GetScriptObj<TDGroupItem>(ref CavalryGroupItem, TDItemType.Group) as T;
            case TDDetailType.ArcherGroup:
                return GetScriptObj<TDGroupItem>(ref ArcherGroupItem, TDItemType.Group) as T;
            case TDDetailType.ChariotGroup:
                return GetScriptObj<TDGroupItem>(ref ChariotGroupItem, TDItemType.Group) as T;
            case TDDetailType.TrapTip:
                return GetScriptObj<TDTipItem>(ref TrapTipItem, TDItemType.Tip) as T;
            case TDDetailType.TrapGroup:
                return GetScriptObj<TDGroupItem>(ref TrapGroupItem, TDItemType.Group) as T;
            default:
                return null;
        }
    }

    /// <summary>
    /// 获取容器
    /// </summary>
    /// <typeparam name="T">容器类型</typeparam>
    private T GetScriptObj<T>(ref T Item, TDItemType Type) where T : MonoBehaviour
    {
        // UnityEngine.Object overloads ==, so a destroyed clone counts as null and is cloned again
        // on the next call.
        if (null == Item)
        {
            var tmpGO = CreateGO(Type);
            // The clone is activated before its component is fetched and attached; group rows can
            // be hidden again later by their own refresh method.
            tmpGO.SetActive(true);
            // Assigning through ref stores the new clone in the cache field, so the next call
            // returns that clone instead of cloning again.
            Item = Create<T>(tmpGO);
        }

        return Item;
    }

    /// <summary>
    /// 克隆GameObject对象
    /// </summary>
    /// <param name="Type">Item类型</param>
    private GameObject CreateGO(TDItemType Type)
    {
        switch (Type)
        {
            case TDItemType.Statics:
                return UnityEngine.Object.Instantiate(Trans[statics_item].gameObject);
            case TDItemType.Tip:
                return UnityEngine.Object.Instantiate(Trans[tip_item].gameObject);
            case TDItemType.Group:
                return UnityEngine.Object.Instantiate(Trans[group_item].gameObject);
            case TDItemType.Seperate:
                return UnityEngine.Object.Instantiate(Trans[seperate_item].gameObject);
            default:
                return null;
        }
    }

    /// <summary>
    /// 获取分割线对象
    /// </summary>
    private GameObject GetSeperateObj(ref GameObject Item)
    {
        if (null == Item)
        {
            // Separators are attached here but not activated; the separator methods set their
            // visibility on every pass.
            Item = CreateGO(TDItemType.Seperate);
            Attach(Item);
        }
        return Item;
    }

    /// <summary>
    /// 创建并绑定GameObject
    /// </summary>
    private T Create<T>(GameObject GO) where T : MonoBehaviour
    {
        // A null GameObject, which CreateGO returns for an item type it does not handle, is logged
        // and gives a null item.
        if (null == GO)
        {
            Debuger.LogError("TroopDetailWnd Create() GO Is Null");
            return null;
        }

        T Item = ComUtil.GetSafeComponent<T>(GO);
        Attach(GO);

        return Item;
    }


    /// <summary>
    /// 刷新静态值使用的Item
    /// </summary>
    private void RefreshStaticsView()
    {
        var StaticsItem = GetScriptObj<TDStaticItem>(TDDetailType.Statics);
        StaticsItem.Refresh();
    }

    /// <summary>
    /// 刷新军队文本描述
    /// </summary>
    private void RefreshComTipView()
    {
        // Each pass builds a fresh tip value object from TDMgr and hands it to the reused tip row.
        var VO = Singleton<TDMgr>.Instance.CreateTipVO(TDTipType.Soldier);
        var SoldierTipItem = GetScriptObj<TDTipItem>(TDDetailType.SoldierTip);
        SoldierTipItem.Refresh(VO);
    }

    /// <summary>
    /// 刷新陷阱文本描述
    /// </summary>
    private void RefreshTrapTipView()
    {
        var VO = Singleton<TDMgr>.Instance.CreateTipVO(TDTipType.Trap);
        var TrapTipItem = GetScriptObj<TDTipItem>(TDDetailType.TrapTip);
        TrapTipItem.Refresh(VO);
    }
    
    /// <summary>
    /// 刷新陷阱相关数据
    /// </summary>
    private void RefreshTrapView()
    {
        // The trap list is read here rather than in RefreshSoldierData, and this method does not
        // change the trap group's active state.
        var TrapLst = Singleton<TDMgr>.Instance.GetLstBySoldierType(SoldierType.Trap);
        var TrapGroupItem = GetScriptObj<TDGroupItem>(TDDetailType.TrapGroup);
        TrapGroupItem.Refresh(TrapLst);
    }

    /// <summary>
    /// 刷新兵种相关内容
    /// </summary>
    private void RefreshSoldierView()
    {
        // Chariot is the last soldier group and has no separator of its own.
        RefreshInfantryView();
        RefreshInfantrySeperate();

        RefreshCavalryView();
        RefreshCavalrySeperate();

        RefreshArcherView();
        RefreshArcherSeperate();

        RefreshChariotView();
    }

    /// <summary>
    /// 刷新步兵分割线
    /// </summary>
    private void RefreshInfantrySeperate()
    {
        if (mInfantryCount != cErrorCode)
        {
            // Max takes this type's value and the later types' markers, where empty groups give
            // -1, so it equals Infantry's own value only when no later marker is larger. For
            // instance, if Infantry were 1 and only archers were present as 3, Max(1, -1, 3, -1) =
            // 3 and the separator shows; with no later groups, Max(1, -1, -1, -1) = 1 and it
            // hides.
            int MinIdx = Mathf.Max((int)(SoldierType.Infantry), mCavalryCount, mArcherCount, mChariotCount);
            if ((int)(SoldierType.Infantry) == MinIdx)
            {
                GetSeperateObj(ref mInfantrySeperateGO).SetActive(false);
            }
            else
            {
                GetSeperateObj(ref mInfantrySeperateGO).SetActive(true);
            }
        }
        else
        {
            // GetSeperateObj runs on this branch too, so the separator clone exists even when
            // infantry is empty.
            GetSeperateObj(ref mInfantrySeperateGO).SetActive(false);
        }
    }

    /// <summary>
    /// 刷新骑兵分割线
    /// </summary>
    private void RefreshCavalrySeperate()
    {
        if (mCavalryCount != cErrorCode)
        {
            // Same rule as for infantry, but compared only against the archer and chariot markers.
            int MinIdx = Mathf.Max((int)(SoldierType.Cavalry), mArcherCount, mChariotCount);
            if ((int)(SoldierType.Cavalry) == MinIdx)
            {
                GetSeperateObj(ref mCavalrySeperateGO).SetActive(false);
            }
            else
            {
                GetSeperateObj(ref mCavalrySeperateGO).SetActive(true);
            }
        }
        else
        {
            GetSeperateObj(ref mCavalrySeperateGO).SetActive(false);
        }
    }

    /// <summary>
    /// 刷新弓兵分割线
    /// </summary>
    private void RefreshArcherSeperate()
    {
        if (mArcherCount != cErrorCode)
        {
            // Among soldier groups only chariots come after archers, so just one marker is
            // compared.
            int MinIdx = Mathf.Max((int)(SoldierType.Range), mChariotCount);
            if ((int)(SoldierType.Range) == MinIdx)
            {
                GetSeperateObj(ref mArcherSeperateGO).SetActive(false);
            }
            else
            {
                GetSeperateObj(ref mArcherSeperateGO).SetActive(true);
            }
        }
        else
        {
            GetSeperateObj(ref mArcherSeperateGO).SetActive(false);
        }
    }

    /// <summary>
    /// 刷新步兵
    /// </summary>
    private void RefreshInfantryView()
    {
        var InfantryItem = GetScriptObj<TDGroupItem>(TDDetailType.InfantryGroup);
        InfantryItem.Refresh(mInfantryDataLst);
        // Refresh runs even for an empty list; visibility is decided afterwards from the list's
        // count.
        InfantryItem.gameObject.SetActive(mInfantryDataLst.Count != 0);
    }

    /// <summary>
    /// 刷新骑兵
    /// </summary>
    private void RefreshCavalryView()
    {
        var CavalryItem = GetScriptObj<TDGroupItem>(TDDetailType.CavalryGroup);
        CavalryItem.Refresh(mCavalryDataLst);
        CavalryItem.gameObject.SetActive(mCavalryDataLst.Count != 0);
    }

    /// <summary>
    /// 刷新弓兵
    /// </summary>
    private void RefreshArcherView()
    {
        var ArcherItem = GetScriptObj<TDGroupItem>(TDDetailType.ArcherGroup);
        ArcherItem.Refresh(mArcherDataLst);
        ArcherItem.gameObject.SetActive(mArcherDataLst.Count != 0);
    }

    /// <summary>
    /// 刷新战车
    /// </summary>
    private void RefreshChariotView()
    {
        var ChariotItem = GetScriptObj<TDGroupItem>(TDDetailType.ChariotGroup);
        ChariotItem.Refresh(mChariotDataLst);
        ChariotItem.gameObject.SetActive(mChariotDataLst.Count != 0);
    }

    /// <summary>
    /// 绑定GameObject
    /// </summary>
    private void Attach(GameObject GO)
    {
        // Every clone, rows and separators alike, goes under the table transform, so both the
        // table's Reposition and the collider's bounds calculation include it.
        ComUtil.AttachIdentity(Trans[table].transform, GO.transform);
    }

    /// <summary>
    /// 重置位置
    /// </summary>
    private void Reposition()
    {
        Trans[table].table.Reposition();
        Trans[scrollview].scrollView.ResetPosition();
    }

    /// <summary>
    /// 计算碰撞体大小
    /// </summary>
    private void CalBoxCollider()
    {
        // Bounds are measured relative to the table, so their y size is the height of the content.
        var bounds = NGUIMath.CalculateRelativeWidgetBounds(Trans[table].transform, ExceptName);
        var Collider = Trans[table].boxcollider;
        //720宽默认值
        Collider.size = new Vector3(720f, bounds.size.y, 1f);
        // The centre sits half the height below the table origin, so the box extends downward from
        // it. Example: content 900 high gives size (720, 900, 1) and centre (0, -450, 1), covering
        // y from 0 to -900.
        Collider.center = new Vector3(0.0f, -bounds.size.y / 2f, 1f);
    }

    /// <summary>
    /// 预关闭
    /// </summary>
    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }
    #endregion

}
