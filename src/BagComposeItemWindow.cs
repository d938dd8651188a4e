/*
 * Shows a crafting popup for one target item. RefreshView draws the target, adds one cost block
 * per ingredient to the grid, and sets the slider range to the number of crafts the owned
 * ingredients allow. Moving the slider rescales every ingredient's owned/needed text and grays the
 * compose button at zero. Clicking compose broadcasts the chosen amount for a listener to act on.
 * The ingredient list in sources is kept from RefreshView until close, when it is cleared.
 */
using UnityEngine;
using System.Collections.Generic;
using SoltaTo.PB.Table;

// 弹出界面
public class BagComposeItemWindow : BagPopupWindowBase
{
    public const string composeBtn = "composeBtn"; 

    public const string needLab = "needLab";
    public const string grid = "needBg/NeedScrollView/Grid";

    /// <summary>
    /// Holds one ingredient: the block that displays it, how many the player owns, and how many a
    /// single craft needs.
    /// </summary>
    private class sourceInfo
    {
        public BlockView mBlock;
        public int curNum;
        public int needNum;
    }
    private List<sourceInfo> sources = new List<sourceInfo>();

    protected override void OnInit()
    {
        // These paths must be registered before base.OnInit, because the base calls InitEvent,
        // which wires composeBtn.
        Trans.Init(composeBtn, grid);
        base.OnInit();
    }

    protected override void Start()
    {
        Trans[titleLab].text = UIUtil.XLAT("SynthesisOfProps");
        Trans[composeBtn].label.text = UIUtil.XLAT("Compound");
    }

    /// <summary>
    /// This replaces the base wiring instead of calling it, so the slider handler is subscribed
    /// here exactly once; the base OnPreClose removes it.
    /// </summary>
    protected override void InitEvent()
    {
        Trans[composeBtn].onClick = () =>
        {
            Broadcast(composeBtn, mSlider.CurrentValue);
        };
        mSlider.OnSliderChanging += OnSliderChange;
    }

    public override void OnPreClose()
    {
        sources.Clear();

        base.OnPreClose();
    }

    protected override void OnSliderChange(int value)
    {
        for (int i = 0; i < sources.Count; i++)
        {
            // Each ingredient's needed figure becomes its per-craft count times the slider value,
            // e.g. 3 per craft at value 4 shows /12.
            SetShowCount(sources[i], value);
        }
        UIUtil.SetBtnGray(Trans[composeBtn], value == 0);
    }

    public void RefreshView(int targetId, List<SoltaTo.PB.Table.ItemField> sourceIds)
    {
        ItemBase targetItem = new ItemBase(targetId, ItemType.propItem);
        mBlock.InitBlock(targetItem, false);
        mBlock.SetCount(Singleton<ServerDataMgr>.Instance.GetItemInfoNum(targetId));
        Trans[nameLab].text = targetItem.displayName;
        Trans[wordLab].text = LocalizationMgr.GetLanguage(targetItem.CfgData.Txt);

        // maxNum ends as the smallest owned/needed quotient, using integer division: owning 7 of
        // an ingredient that needs 3 allows 2 crafts, and owning 10 of one that needs 2 allows 5,
        // so the slider max is 2.
        int maxNum = int.MaxValue;
        sources.Clear();
        for (int i = 0; i < sourceIds.Count; i++)
        {
            BlockView block = BlockView.GetBlockItem(sourceIds[i].ItemID);
            sourceInfo info = new sourceInfo {
                mBlock = block,
                curNum = Singleton<ServerDataMgr>.Instance.GetItemInfoNum(sourceIds[i].ItemID),
                needNum = sourceIds[i].Count,
            };
            SetShowCount(info);
            sources.Add(info);

            int num = info.curNum / info.needNum;
            if (num < maxNum)
            {
                maxNum = num;
            }

            ComUtil.AttachIdentity(Trans[grid].transform, block.transform);
        }

        // maxNum is still int.MaxValue only when the ingredient list was empty, so nothing can be
        // crafted and the slider is locked at 0.
        if (maxNum == int.MaxValue)
        {
            maxNum = 0;
            mSlider.SetMaxValue(0);
            mSlider.SetDefaultValue(0);
        }
        else if (maxNum == 0)
        {
            mSlider.SetMaxValue(0);
            mSlider.SetDefaultValue(0);
        }
        else
        {
            // At least one craft is possible, so the slider starts at 1.
            mSlider.SetMaxValue(maxNum);
            mSlider.SetDefaultValue(1);
        }
    }

    private void SetShowCount(sourceInfo info, int num = 1)
    {
        // 显示拥有的个数
        string str = string.Empty;
        // The owned count is green only when it is strictly more than needed × num; an equal or
        // smaller count is red, followed by the needed total.
        int needNum = info.needNum * num;
        if (info.curNum > needNum)
        {
            str = string.Format("[28FF00FF]{0}[-]/{1}", DataUtil.NumberFormat(info.curNum),
                        DataUtil.NumberFormat(needNum));
        }
        else
        {
            str = string.Format("[FF0000FF]{0}[-]/{1}", DataUtil.NumberFormat(info.curNum),
            DataUtil.NumberFormat(needNum));
        }
        info.mBlock.SetCount(str);
    }
}
