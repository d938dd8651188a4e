/*
 * Popup that lists every row of ClickableSkillTable as an InitiativeSkillItem in a scrolling grid,
 * with a detail pane and a use button. InitWindow reuses item objects by index and loads new ones
 * only when the table has more rows than OBJList. Item clicks come back through the mediator to
 * OnInitiativeItemClick. It stores the selected skill and state, marks the selected item and sets
 * the button. Activation replies and finish pushes update the button for the selected skill only.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

internal class InitiativeSkillWindow : UIPopup
{
    #region Prefab Path

    private const string titleLabel = "BgTex/TitleSpr/TitleLabel";

    private const string scrollview = "BgTex/ScrollView";
    private const string grid = "BgTex/ScrollView/Grid";

    private const string nameLabel = "BgTex/SkillDescContainer/NameLabel";
    private const string descLabel = "BgTex/SkillDescContainer/DescLabel";
    private const string useButton = "BgTex/SkillDescContainer/UseButton";
    private const string useButtonLabel = "BgTex/SkillDescContainer/UseButton/UseButtonLabel";

    #endregion

    #region Data Member

    /// <summary>
    /// Index of the selected item. It is stored on each click.
    /// </summary>
    private int Index;

    /// <summary>
    /// State of the selected skill. It decides what the use button does.
    /// </summary>
    private InitiativeSkillState skillState;

    #endregion

    /// <summary>
    /// Item objects created so far, in list order. Index i holds the item for table row i and is
    /// reused on later rebuilds.
    /// </summary>
    List<GameObject> OBJList = new List<GameObject>();

    ClickableSkillPB skillData = new ClickableSkillPB();

    protected override void OnInit()
    {
        Trans.Init(titleLabel, scrollview, grid, nameLabel, descLabel, useButton, useButtonLabel);

        Trans[useButton].onClick = OnUseButtonClick;
    }

    public void InitWindow()
    {
        Trans[titleLabel].text = UIUtil.XLAT("TalentDesc_01",true);
        List<ClickableSkillPB> skillItemList = TableDataMgr.GetTable<ClickableSkillTable>().GetAllData();
        for (int i = 0; i < skillItemList.Count; i++)
        {
            // A new object is loaded only for rows beyond the items already created.
            GameObject obj = i < OBJList.Count ? OBJList[i] : Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/LordTalent/InitiativeSkillItem",
                ResourceMgr.PoolType.ui, LoadType.Resources);

            ComUtil.AttachIdentity(Trans[grid].transform, obj.transform);
            obj.GetComponent<UIDragScrollView>().scrollView = Trans[scrollview].scrollView;
            // For i == 0 this sends a click, so the detail pane is filled during the loop.
            obj.GetComponent<InitiativeSkillItem>().InitItem(i, skillItemList[i]);
            // A new object is added only after InitItem. On the first build, item 0's click
            // arrives while OBJList is still empty, so item 0 marks itself as selected.
            if (i >= OBJList.Count)
            {
                OBJList.Add(obj);
            }
        }
        // Lay out the grid after all items are in place, then move the scroll view back to its
        // start.
        Trans[grid].grid.Reposition();
        Trans[scrollview].scrollView.ResetPosition();
    }

    public void OnInitiativeItemClick(int index, ClickableSkillPB data, InitiativeSkillState state)
    {
        Index = index;
        skillData = data;
        skillState = state;
        Trans[nameLabel].text = UIUtil.XLAT(data.Name);
        Trans[descLabel].text = UIUtil.XLAT(data.SkillDesc);
        // Only the item at the clicked index shows its selection marker. All other created items
        // hide theirs.
        for (int i = 0; i < OBJList.Count; i++)
        {
            if (i == index)
            {
                OBJList[i].GetComponent<InitiativeSkillItem>().ShowSelectSpr();
            }
            else
            {
                OBJList[i].GetComponent<InitiativeSkillItem>().HideSelectSpr();
            }
        }
        UpdateButtonState(state);
    }

    /// <summary>
    /// Running and cooling skills get a gray "Use" button. Locked skills get an active "Go" button
    /// that leads to the skill's detail page.
    /// </summary>
    private void UpdateButtonState(InitiativeSkillState state)
    {
        switch (state)
        {
            case InitiativeSkillState.CanUse:
                UIUtil.SetButtonGray(Trans[useButton], false);
                Trans[useButtonLabel].text = UIUtil.XLAT("Use", true, true);
                break;

            case InitiativeSkillState.Continually:
                UIUtil.SetButtonGray(Trans[useButton], true);
                Trans[useButtonLabel].text = UIUtil.XLAT("Use", true, true);
                break;

            case InitiativeSkillState.CoolDown:
                UIUtil.SetButtonGray(Trans[useButton], true);
                Trans[useButtonLabel].text = UIUtil.XLAT("Use", true, true);
                break;

            default:
                UIUtil.SetButtonGray(Trans[useButton], false);
                Trans[useButtonLabel].text = UIUtil.XLAT("Go", true, true);
                break;
        }
    }

    private void OnUseButtonClick()
    {
        // Continually and CoolDown have no case here, so a click in those states does nothing.
        switch (skillState)
        {
            case InitiativeSkillState.Locked:
                // The list window closes before the detail window opens.
                AppFacade.Instance.SendNotification("close_initiative_skill_window");
                AppFacade.Instance.SendNotification<int>("show_initiative_skill_detail", skillData.TalentTechID);
                break;

            case InitiativeSkillState.CanUse:

                //是否达到体力上限，提示不能使用
                if (skillData.TalentTechID == 303 &&
                    Singleton<UserDataMgr>.Instance.Physical >= Singleton<UserDataMgr>.Instance.PhysicalMax)
                {
                    Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("TalentDesc_02"), MessageBoxType.Ok, string.Empty,
                        string.Empty).OnConfirm(() => { });
                    return;
                }

                // The reply comes back through "update_initiative_skill_time_info", which updates
                // both the item and this button.
                BaseProxy<LordTalentProxy>.Instance.SendUserActiveSkillReq(skillData.TalentTechID);
                break;
        }
    }

    private void UpdateTimeInfo(int id, UserActiveSkillResp resp)
    {
        // Replies for skills other than the selected one are ignored. Their items update
        // themselves.
        if (id == skillData.TalentTechID)
        {
            if (resp.skill_state == 1)
            {
                skillState = InitiativeSkillState.Continually;
            }
            else
            {
                skillState = InitiativeSkillState.CoolDown;
            }
            UpdateButtonState(skillState);
        }
    }

    private void HandleSkillFinishState(ActiveSkillInfo info)
    {
        if (info.skill_id == skillData.TalentTechID)
        {
            // A finished running period becomes CoolDown. Other states stay as they are, and the
            // button is redrawn.
            if (skillState == InitiativeSkillState.Continually)
            {
                skillState = InitiativeSkillState.CoolDown;
            }
            UpdateButtonState(skillState);
        }
    }
    
    protected override void OnEnable()
    {
        RegGlobalEvent();
    }

    protected override void OnDisable()
    {
        RemoveGlobalEvent();
    }

    private void RegGlobalEvent()
    {
        Singleton<GlobalEventMgr>.Instance.AddListener<int, UserActiveSkillResp>("update_initiative_skill_time_info", UpdateTimeInfo);
        Singleton<GlobalEventMgr>.Instance.AddListener<ActiveSkillInfo>("handle_skill_finishi_push", HandleSkillFinishState);
    }

    private void RemoveGlobalEvent()
    {
        Singleton<GlobalEventMgr>.Instance.RemoveListener<int, UserActiveSkillResp>("update_initiative_skill_time_info", UpdateTimeInfo);
        Singleton<GlobalEventMgr>.Instance.RemoveListener<ActiveSkillInfo>("handle_skill_finishi_push", HandleSkillFinishState);
    }

    public void CloseWindow()
    {
        Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
    }
}
