/*
 * Fills a reward strip that has three fixed slots from a quest's reward list. The constructor
 * builds the three path lists in slot order, so index i selects the container, icon and amount
 * label of slot i. CtrlRewardView sets the overflow marker first, then fills or hides each slot.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Table;

public class TaskHelper : Singleton<TaskHelper>
{
    const string container_first_path = "containerFirst";
    const string container_second_path = "containerSecond";
    const string container_third_path = "containerThird";

    const string first_spr = "containerFirst/iconSpr";
    const string first_lbl = "containerFirst/amtLbl";

    const string second_spr = "containerSecond/iconSpr";
    const string second_lbl = "containerSecond/amtLbl";

    const string third_spr = "containerThird/iconSpr";
    const string third_lbl = "containerThird/amtLbl";

    const string dot_path = "lbl";
    private List<string> PathLst;
    private List<string> SprPathLst;
    private List<string> LblPathLst;
    /// <summary>
    /// Slot count; it must not exceed the three entries in each path list, which RefreshResView
    /// indexes up to this value.
    /// </summary>
    const int cAllowResAmt = 3;
    public TaskHelper()
    {
        PathLst = new List<string>();
        PathLst.Add(container_first_path);
        PathLst.Add(container_second_path);
        PathLst.Add(container_third_path);

        SprPathLst = new List<string>();
        SprPathLst.Add(first_spr);
        SprPathLst.Add(second_spr);
        SprPathLst.Add(third_spr);

        LblPathLst = new List<string>();
        LblPathLst.Add(first_lbl);
        LblPathLst.Add(second_lbl);
        LblPathLst.Add(third_lbl);
    }

    /// <summary>
    /// RewardLst must be non-null, since both steps read its Count.
    /// </summary>
    public void CtrlRewardView(UITransform ContainerRewardTrans, List<ItemField> RewardLst)
    {
        RefreshDotView(ContainerRewardTrans, RewardLst);

        RefreshResView(ContainerRewardTrans, RewardLst);
    }

    void RefreshDotView(UITransform ContainerRewardTrans, List<ItemField> RewardLst)
    {
        // The marker appears only when rewards overflow the slots: 4 rewards show it, 3 do not.
        if(RewardLst.Count > cAllowResAmt)
            ContainerRewardTrans[dot_path].activeSelf = true;
        else
            ContainerRewardTrans[dot_path].activeSelf = false;
    }

    void RefreshResView(UITransform ContainerRewardTrans, List<ItemField> RewardLst)
    {
        // The number of filled slots is min(3, count): with 2 rewards, slots 0 and 1 are filled
        // and the loop below hides slot 2.
        int len = Mathf.Min(cAllowResAmt, RewardLst.Count);
        for(int i = 0; i < len; ++i)
        {
            string containerPath = PathLst[i];
            string sprPath = SprPathLst[i];
            string lblPath = LblPathLst[i];

            ContainerRewardTrans[containerPath].activeSelf = true;

            ItemPB data = TableDataMgr.GetTable<ItemTable>().GetData(RewardLst[i].ItemID);
            if (null == data) {
                Debuger.LogError("TaskHelper RefreshResView() No Find PB Data! {0}", RewardLst[i].ItemID);
                // Returns at once, so later slots, including those the hiding loop would handle,
                // keep whatever state they had.
                return;
            }

            ContainerRewardTrans[sprPath].spriteName = data.Icon;
            ContainerRewardTrans[lblPath].text = DataUtil.NumberFormatShort(RewardLst[i].Count);
        }
        for (int i = len; i < cAllowResAmt; ++i)
        {
            string containerPath = PathLst[i];
            ContainerRewardTrans[containerPath].activeSelf = false;
        }
    }
}
