/*
 * Full-screen window for the private army. The pick and revoke buttons only broadcast msg_private
 * and msg_revoke and send no request themselves. RefreshView reads PvtSoldierMgr.VO. It shows one
 * of the two buttons by state, rebuilds one grid per soldier type under the table, then lays out
 * the table and resizes its collider.
 */
using UnityEngine;
using System.Collections.Generic;
using SoltaTo.PB.Proto;

public class PvtSoldierWnd : UIFullScreen
{
    const string close_btn = "Top/CloseButton";
    const string back_btn = "Top/BackButton";
    const string name_lbl = "Top/NameLabel";
    const string amt_lbl = "Top/containerInfo/containerProp/propLbl";
    const string grade_desc_lbl = "Top/containerInfo/maxGradeLbl";
    const string private_btn = "containerBottom/pvtBtn";
    const string private_btn_lbl = "containerBottom/pvtBtn/lbl";
    const string revoke_btn = "containerBottom/revokeBtn";
    const string revoke_btn_lbl = "containerBottom/revokeBtn/lbl";
    const string scrollview = "scrollview";
    const string table = "scrollview/table";
    const string grid = "scrollview/table/grid";
    const string item_path = "scrollview/table/grid/itemSoldier";
    const string hide_lbl = "Top/containerTitle/lbl";
    /// <summary>
    /// This child name is skipped by the table layout and by the bounds used for the collider.
    /// </summary>
    const string expect_name = "avatarSpr";

    protected override void OnInit()
    {
        Trans.Init(
            amt_lbl,
            grade_desc_lbl,
            close_btn,
            back_btn,
            name_lbl,
            private_btn,
            private_btn_lbl,
            revoke_btn,
            revoke_btn_lbl,
            scrollview,
            table,
            grid,
            item_path
            );
        SetTitleName(name_lbl, "PvtSoldier");
        // The table's layout leaves out children with this name.
        Trans[table].table.ExceptName = expect_name;
        InitEvent();
    }

    void InitView()
    {
        Trans[private_btn_lbl].text = UIUtil.XLAT("hiddenSoldier02", true, false);
        Trans[revoke_btn_lbl].text = UIUtil.XLAT("withdraw", true, false);
        Trans[hide_lbl].text = UIUtil.XLAT("hiddenSoldier", true, false);
    }

    void InitEvent()
    {
        Trans[back_btn].onClick = OnBackBtnClick;
        Trans[close_btn].onClick = OnCloseBtnClick;
        // The broadcast message is left to whatever listens for it; the window does not send the
        // request itself.
        Trans[private_btn].onClick = () => {
            Broadcast(msg_private);
        };
        Trans[revoke_btn].onClick = () => {
            Broadcast(msg_revoke);
        };
    }

    public void RefreshView()
    {
        // The button captions are set again on every refresh.
        InitView();
        RefreshBtn();
        RefreshItemLst();
        PvtSoldierVO vo = PvtSoldierMgr.Instance.VO;
        // Shows the count against the maximum, for example "120/300".
        Trans[amt_lbl].text = vo.Prop.num + "/" + vo.Prop.max;
        Trans[grade_desc_lbl].text = string.Format(UIUtil.XLAT("HiddenHole_Txt", false, false), vo.MaxGrade);
    }

    void RefreshBtn()
    {
        // Exactly one button is shown: revoke when the army is set, pick otherwise.
        if (PvtSoldierMgr.Instance.VO.State == PSState.Has)
        {
            Trans[revoke_btn].activeSelf = true;
            Trans[private_btn].activeSelf = false;
        }
        else
        {
            Trans[revoke_btn].activeSelf = false;
            Trans[private_btn].activeSelf = true;
        }
    }

    void RefreshItemLst()
    {
        if (PvtSoldierMgr.Instance.VO.State == PSState.Has)
        {
            // Grids from an earlier refresh are detached first so they are left out of this
            // layout, then destroyed.
            List<Transform> oldLst = Trans[table].table.GetChildList();
            for (int i = 0; i < oldLst.Count; ++i)
            {
                oldLst[i].parent = null;
                GameObject.Destroy(oldLst[i].gameObject);
            }
            // Grids are appended in this order, so soldiers of type 2 are listed first, then types
            // 1, 3 and 4. A type with no soldiers gets no grid.
            RefreshItemsByType(2);
            RefreshItemsByType(1);
            RefreshItemsByType(3);
            RefreshItemsByType(4);
        }
        else
        {
            // With no army set, every grid is removed. Object.Destroy takes effect only at the end
            // of the frame.
            List<Transform> lst = Trans[table].table.GetChildList();
            for (int i = 0; i < lst.Count; ++i)
            {
                GameObject.Destroy(lst[i].gameObject);
            }
        }
        // The layout must run after the grids are rebuilt, and the collider is sized from that new
        // layout.
        Repositoin();
        CalBoxColliderBounds();
    }

    void RefreshItemsByType(int type)
    {
        List<SoldierInfo> lst = PvtSoldierMgr.Instance.GetSolidersByType(type);
        if (lst.Count > 0)
        {
            // Each type gets a clone of the template grid, attached under the table and activated.
            GameObject go = GameObject.Instantiate(Trans[grid].gameObject);
            ComUtil.AttachIdentity(Trans[table].transform, go.transform);
            go.gameObject.SetActive(true);
            for (int i = 0; i < lst.Count; ++i)
            {
                GameObject itemGo = GameObject.Instantiate(Trans[item_path].gameObject);
                itemGo.SetActive(true);
                PvtSoldierItem item = itemGo.GetComponent<PvtSoldierItem>();
                item.Init(lst[i]);
                ComUtil.AttachIdentity(go.transform, itemGo.transform);
            }
            // Each grid lays out its own items before the table lays out the grids.
            go.GetComponent<UIGrid>().Reposition();
        }
    }

    void CalBoxColliderBounds()
    {
        // The bounds are taken relative to the table and leave out expect_name, so the collider
        // spans only the laid-out grids.
        Bounds ab = NGUIMath.CalculateRelativeWidgetBounds(Trans[table].transform, false, expect_name);
        Trans[table].boxcollider.center = ab.center;
        Trans[table].boxcollider.size = ab.size;
    }

    void Repositoin()
    {
        Trans[table].table.RepositionExcept(expect_name);
        // The scroll view is reset so it starts at the top of the new content.
        Trans[scrollview].scrollView.ResetPosition();
    }

    public override void OnPreClose()
    {
        base.OnPreClose();
        // Listeners are told before the window closes.
        Broadcast(PreClose);
    }

    #region 拖泥带水的代码
    public const string msg_private = "msg_private";
    public const string msg_revoke = "msg_revoke";

    /// <summary>
    /// Sends the same message as the pick button's click handler.
    /// </summary>
    void _private()
    {
        Broadcast(msg_private);
    }

    void _revoke()
    {
        // Sends the same message as the revoke button's click handler.
        Broadcast(msg_revoke);
    }
    #endregion
}
