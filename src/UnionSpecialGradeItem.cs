/*
 * Renders one row in the special-grade appointment list and lets the player select a single row.
 * Rows share selection through the static s_selectedRow and through a per-index map of tick
 * sprites in UnionPermisssionDataCenter, so a click on one row can clear another row's tick. A
 * click stores the chosen player id, or 0 on deselect, and notifies
 * update_union_special_grade_btn. While enabled, each row listens for
 * update_union_special_grade_item and returns to the appoint state unless it holds a different
 * grade.
 */
using UnityEngine;
using SoltaTo.PB;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class UnionSpecialGradeItem :LoopItem {
    int rowIndex;
    bool isSpecialGrade;
    int PlayerId;
    /// <summary>
    /// -1 means no row is selected; it is static because selection spans every row instance in the
    /// list.
    /// </summary>
    public static int s_selectedRow = -1;

    const string iconFrameSpr = "iconFrameSpr";
    const string nameLbl = "nameLbl";
    const string militaryLbl = "militaryLbl";
    const string selectBtn = "selectBtn";
    const string selectSpr = "selectBtn/selectSpr";

    protected override void OnInit() {
        Trans.Init(new string[] { iconFrameSpr,nameLbl, militaryLbl, selectBtn ,selectSpr});
        InitEvent();

    }
    protected override void OnEnable() {
        Singleton<GlobalEventMgr>.Instance.AddListener(UIStringDefine. update_union_special_grade_item, UpdateView);
    }
    protected override void OnDisable()
    {
        Singleton<GlobalEventMgr>.Instance.RemoveListener(UIStringDefine.update_union_special_grade_item,UpdateView);
    }
    protected override void InitView(int index) {
        rowIndex = index;
        // Each row registers its tick sprite by index once, so another row can clear it later
        // through s_selectedRow.
        if (!Singleton<UnionPermisssionDataCenter>.Instance.specialGradeItem.ContainsKey(index))
        {
            Singleton<UnionPermisssionDataCenter>.Instance.specialGradeItem.Add(index, Trans[selectSpr]);
        }
        UnionMemberInfo memberData=Singleton<UnionMemberDataCenter>.Instance.GetSpecialGradeData(index);

        // Without member data for this index, the row keeps its previous labels and button state.
        if (memberData == null) return;
        PlayerId = memberData.id;
        Trans[nameLbl].text = string.Format("[B]{0}[-]", memberData.name);
        Trans[militaryLbl].text = memberData.power.ToString();
     
        // The window sets IsRevocation to 1 when the grade is already held; that disables and
        // greys the button, and any other value enables it.
        if (Singleton<UnionPermisssionDataCenter>.Instance.IsRevocation == 1) RevocationView();
        else AppointView();
        if (memberData.special_grade != 0)
        {
       
            // A member already holding this window's grade starts ticked and becomes the selected
            // row. A member holding a different grade is marked, recoloured and has its row
            // hidden.
            if (memberData.special_grade== Singleton<UnionPermisssionDataCenter>.Instance.SpecialGradeId)
            {
                Trans[selectSpr].activeSelf = true;
                s_selectedRow = rowIndex;
            }
            else
            {
                isSpecialGrade = true;
                Trans[nameLbl].text = UIUtil.GetColorBBCodeString(Trans[nameLbl].text, "[f8e1b3]");
                Trans[militaryLbl].text = UIUtil.GetColorBBCodeString(Trans[militaryLbl].text, "[f8e1b3]");
                this.gameObject.SetActive(false);
            }

        }
     
    }
    void InitEvent() {
        Trans[selectBtn].onClick =OnShowBtn;
    }
    void OnShowBtn()
    {
        // A click on a new row clears the old tick through the shared map. For example, with row 2
        // selected, clicking row 5 hides row 2's tick, sets s_selectedRow to 5 and stores row 5's
        // player id. Clicking row 5 again resets the selection to -1 and the id to 0.
        if (s_selectedRow != rowIndex)
        {
            if (s_selectedRow != -1)
            {
                Singleton<UnionPermisssionDataCenter>.Instance.specialGradeItem[s_selectedRow].activeSelf = false;
            }
            s_selectedRow = rowIndex;
            Trans[selectSpr].activeSelf = true;
            Singleton<UnionPermisssionDataCenter>.Instance.SpecialGradePlayerId = PlayerId;
        }
        else
        {
            s_selectedRow = -1;
            Trans[selectSpr].activeSelf = false;
            Singleton<UnionPermisssionDataCenter>.Instance.SpecialGradePlayerId = 0;
        }
        // Sent on every click, whether it selects or clears a row.
        AppFacade.Instance.SendNotification(UIStringDefine.update_union_special_grade_btn);
    }
    void UpdateView()
    {
        // Rows holding a different grade are left alone; every other row has its button re-enabled
        // and its tick cleared.
        if (isSpecialGrade == false)
        {
            AppointView();
        }
    }

    void RevocationView()
    {
        // In revocation mode the collider is off, so the button ignores clicks, and it is shown
        // grey.
        Trans[selectBtn].boxcollider.enabled = false;
        Trans[selectBtn].sprite.color = Color.gray;
        Trans[selectSpr].activeSelf = false;
    }
    void AppointView()
    {
        Trans[selectBtn].boxcollider.enabled = true;
        Trans[selectBtn].sprite.color = Color.white;
        Trans[selectSpr].activeSelf = false;
    }
}
