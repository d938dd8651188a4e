/*
 * Full-screen window for resource supply: a header with the selected resource's icon, name and
 * owned amount, four resource tabs, and a looping list of supply items. Tab and close clicks are
 * only broadcast as SwitchTab and CloseButtonClick events with the chosen subtype; the window
 * itself does not change TabType. UpdateResView fills the header from a ResSupplyVO, and
 * InitItemView reads ResSupplyDataMgr.TabType to set the tabs and either show the list or a locked
 * message.
 */
using UnityEngine;

public class ResSupplyWindow : UIFullScreen
{
    private const string NameLabel = "Top/NameLabel";
    private const string BackButton = "Top/BackButton";
    private const string CloseButton = "Top/CloseButton";

    private const string Icon = "Info/Icon";
    private const string ResNameLabel = "Info/ResName";
    private const string ResNumLabel = "Info/ResNum";

    private const string FoodTab = "Toggle/FoodTab";
    private const string WoodTab = "Toggle/WoodTab";
    private const string IronTab = "Toggle/IronTab";
    private const string SilverTab = "Toggle/SilverTab";

    private const string FoodLabel = "Toggle/FoodTab/FoodLabel";
    private const string WoodLabel = "Toggle/WoodTab/WoodLabel";
    private const string IronLabel = "Toggle/IronTab/IronLabel";
    private const string SilverLabel = "Toggle/SilverTab/SilverLabel";

    private const string ResLoopTool = "ScrollView/LoopTool";
    private const string OpenLabel = "OpenLabel";

    public const string CloseButtonClick = "CloseButtonClick";
    public const string SwitchTab = "SwitchTab";

    /// <summary>
    /// Null if the scroll view lacks a LoopTool; InitItemView then fails on its Init call.
    /// </summary>
    private LoopTool loopTool;

    /// <summary>
    /// Localized prefix cached once in InitEvent and reused on every header update.
    /// </summary>
    private string _resQuantity;

    protected override void OnInit()
    {
        Trans.Init(new string[] { NameLabel,  BackButton, CloseButton,
                                  Icon, ResNameLabel, ResNumLabel,
                                  FoodTab,WoodTab,IronTab,SilverTab,
                                  FoodLabel,WoodLabel,IronLabel,SilverLabel,
                                  ResLoopTool,OpenLabel
        });


        InitEvent();
    }

    private void InitEvent()
    {
        Trans[BackButton].onClick = OnBackBtnClick;

        Trans[CloseButton].onClick = delegate ()
        {
            Broadcast(CloseButtonClick);
        };

        Trans[FoodTab].onClick = delegate ()
        {
            Broadcast(SwitchTab, ItemSubType.Food);
        };

        Trans[WoodTab].onClick = delegate ()
        {
            Broadcast(SwitchTab, ItemSubType.Wood);
        };

        Trans[IronTab].onClick = delegate ()
        {
            Broadcast(SwitchTab, ItemSubType.Iron);
        };

        Trans[SilverTab].onClick = delegate ()
        {
            Broadcast(SwitchTab, ItemSubType.Silver);
        };

        UIUtil.SetToggleLabelGraySwitch(Trans[FoodTab]);
        UIUtil.SetToggleLabelGraySwitch(Trans[WoodTab]);
        UIUtil.SetToggleLabelGraySwitch(Trans[IronTab]);
        UIUtil.SetToggleLabelGraySwitch(Trans[SilverTab]);

        loopTool = Trans[ResLoopTool].gameObject.GetComponent<LoopTool>();
        if(loopTool == null)
        {
            Debuger.LogError("ResSupplyWindow/ScrollView/LoopTool 组件丢失");
        }

        _resQuantity = UIUtil.XLAT("ResourcesQuantity");

        SetTitleName(NameLabel, "Resources");

        Trans[FoodLabel].text = UIUtil.XLAT("Food");
        Trans[WoodLabel].text = UIUtil.XLAT("Wood");
        Trans[IronLabel].text = UIUtil.XLAT("Iron");
        Trans[SilverLabel].text = UIUtil.XLAT("Silver");
    }


    public void UpdateResView(ResSupplyVO vo)
    {
        Trans[Icon].spriteName = vo.Icon;
        Trans[ResNameLabel].text = UIUtil.XLAT(vo.Name);
        // Shows the cached prefix, a colon and the short-formatted owned amount.
        Trans[ResNumLabel].text = string.Format("{0}: {1}", _resQuantity, DataUtil.NumberFormatShort(vo.OwnNum));
    }

    /// <summary>
    /// count is the number of rows the loop tool creates; each row pulls its own VO by index.
    /// </summary>
    public void InitItemView(int count)
    {
        ItemSubType type = Singleton<ResSupplyDataMgr>.Instance.TabType;
        // Exactly one tab starts active, the one matching TabType; other subtypes leave none
        // active.
        Trans[FoodTab].toggle.startsActive = type == ItemSubType.Food;
        Trans[WoodTab].toggle.startsActive = type == ItemSubType.Wood;
        Trans[IronTab].toggle.startsActive = type == ItemSubType.Iron;
        Trans[SilverTab].toggle.startsActive = type == ItemSubType.Silver;

        // Iron and Silver stay locked, with the list hidden and a tip shown, until the castle
        // reaches the open level of their mine building; Food and Wood always show the list.
        if (type == ItemSubType.Iron && !Singleton<ResSupplyDataMgr>.Instance.IsResOpenLv(BuildType.IronMine))
        {
            Trans[OpenLabel].activeSelf = true;
            Trans[ResLoopTool].activeSelf = false;
            Trans[OpenLabel].text = UIUtil.XLAT("WishingIronStartTips");
        }
        else if (type == ItemSubType.Silver && !Singleton<ResSupplyDataMgr>.Instance.IsResOpenLv(BuildType.SilverMine))
        {
            Trans[OpenLabel].activeSelf = true;
            Trans[ResLoopTool].activeSelf = false;
            Trans[OpenLabel].text = UIUtil.XLAT("WishingSilverStartTips");
        }
        else
        {
            Trans[OpenLabel].activeSelf = false;
            Trans[ResLoopTool].activeSelf = true;
            loopTool.Init(count, delegate (LoopItem item, int index)
             {
                 item.Init(index);
             });
        }
    }

}
