/*
 * Full-screen soldier selection window. RefreshView creates one row per entry of the manager's
 * sorted list by cloning a template row. The mediator calls RefreshPropView and RefreshBtnState
 * after each amount change. The confirm button is broadcast as msg_private and starts grayed out.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Table;

public class PvtSelWnd : UIFullScreen
{
    #region 组件

    const string scrollview = "scrollview";
    const string grid = "scrollview/grid";
    /// <summary>
    /// Template row inside the grid; it is cloned for each entry.
    /// </summary>
    const string item_path = "scrollview/grid/itemSel";

    const string close_btn = "containerTop/closeBtn";
    const string back_btn = "containerTop/backBtn";

    const string private_btn = "containerBottom/pvtBtn";
    const string private_btn_lbl = "containerBottom/pvtBtn/lbl";

    const string max_grade_lbl = "containerTop/containerInfo/maxGradeLbl";
    const string prop_lbl = "containerTop/containerInfo/containerProp/propLbl";

    const string name_lbl = "containerTop/nameLbl";

    public const string msg_private = "msg_private";
    #endregion

    protected override void OnInit()
    {
        Trans.Init(new[] {  scrollview, grid, item_path,close_btn,back_btn,private_btn,name_lbl
        });

        InitEvent();

        SetTitleName(name_lbl, "PvtSel");
    }

    void InitEvent()
    {
        Trans[close_btn].onClick = OnCloseBtnClick;
        Trans[back_btn].onClick = OnBackBtnClick;

        Trans[private_btn].onClick = () => { Broadcast(msg_private); };
    }

    /// <summary>
    /// InitView runs from Unity's Start callback rather than from OnInit.
    /// </summary>
    void Start()
    {
        InitView();
    }

    void InitView()
    {
        PvtSoldierVO vo = Singleton<PvtSoldierMgr>.Instance.VO;
        Trans[max_grade_lbl].text = string.Format(UIUtil.XLAT("HiddenHole_Txt"), vo.MaxGrade);
        Trans[prop_lbl].text = vo.Prop.num + "/" + vo.Prop.max;

        // The confirm button starts grayed and is enabled only through RefreshBtnState.
        UIUtil.SetButtonGray(Trans[private_btn], true);

        Trans[private_btn_lbl].text = UIUtil.XLAT("hiddenSoldier02");
    }

    public void RefreshPropView()
    {
        PvtSoldierMgr Mgr = Singleton<PvtSoldierMgr>.Instance;
        // Shows the total selected amount against the maximum, for example "7/20".
        Trans[prop_lbl].text = Mgr.GetSelTotalAmt() + "/" + Mgr.VO.Prop.max;
    }

    public void RefreshBtnState()
    {
        // The gray state follows GetSelState: true enables the button, false grays it.
        if (Singleton<PvtSoldierMgr>.Instance.GetSelState())
        {
            UIUtil.SetButtonGray(Trans[private_btn], false);
        }
        else
        {
            UIUtil.SetButtonGray(Trans[private_btn], true);
        }
    }

    public void RefreshView()
    {
        List<PvtSelVO> voLst = Singleton<PvtSoldierMgr>.Instance.GetSortedLst();

        for (int i = 0; i < voLst.Count; i++)
        {
            CreateItem(voLst[i].ID, voLst[i].Top);
        }

        Repositon();
    }

    void CreateItem(int ID, int Top)
    {
        // The clone is set active explicitly before its row is initialised with ID and Top.
        GameObject item = GameObject.Instantiate(Trans[item_path].gameObject);
        item.SetActive(true);

        PvtSelItem Tmp = item.GetComponent<PvtSelItem>();
        Tmp.Init(ID, Top);

        // Rows are attached under the grid, and Repositon lays them out once all of them exist.
        ComUtil.Attach(Trans[grid].transform,item.transform);
    }

    void Repositon()
    {
        Trans[grid].grid.Reposition();
        Trans[scrollview].scrollView.ResetPosition();
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

}
