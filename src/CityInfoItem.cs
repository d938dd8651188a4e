/// <summary>
/// Base for the city info panels: while enabled it listens for "update_basic_info_item" and routes
/// each broadcast to the overridable OnUpdateItem, which does nothing here. Derived panels call
/// base.OnInit, register their own label paths, set a localized title and fixed row names, and fill
/// values from the matching CityInfoDataCenter object. The path constants are shared, so the
/// four-row power and troop layouts reuse the same Item1 to Item4 name and value labels.
/// </summary>
public class CityInfoItemBase : UIBase
{
    protected const string TitleLabel = "Title/Label";

    protected const string ItemName1 = "Item1/NameLabel";
    protected const string ItemName2 = "Item2/NameLabel";

    protected const string ItemName3 = "Item3/NameLabel";
    protected const string ItemName4 = "Item4/NameLabel";

    protected const string ItemValue1 = "Item1/ValueLabel";
    protected const string ItemValue2 = "Item2/ValueLabel";
    protected const string ItemValue3 = "Item3/ValueLabel";
    protected const string ItemValue4 = "Item4/ValueLabel";

    protected override void OnInit()
    {
        Trans.Init(new string[]
                   {
                       TitleLabel
                   });
    }

    /// <summary>
    /// Listening only while enabled means a hidden panel keeps its old values until a broadcast
    /// arrives after it is shown again.
    /// </summary>
    protected override void OnEnable()
    {
        Singleton<GlobalEventMgr>.Instance.AddListener("update_basic_info_item", OnUpdateItem);
    }

    protected override void OnDisable()
    {
        Singleton<GlobalEventMgr>.Instance.RemoveListener("update_basic_info_item", OnUpdateItem);
    }

    protected virtual void OnUpdateItem()
    {}

    protected void SetTitle(string name)
    {
        Trans[TitleLabel].text = UIUtil.XLAT(name, true, false);
    }
}

public class CityInfoPowerItem : CityInfoItemBase
{
    protected override void OnInit()
    {
        base.OnInit();

        Trans.Init(new string[]
                   {
                     ItemName1, ItemName2, ItemName3, ItemName4,
                     ItemValue1, ItemValue2, ItemValue3, ItemValue4
                   });

        SetTitle("Power");
        Trans[ItemName1].text = UIUtil.XLAT("TotalPower");
        Trans[ItemName2].text = UIUtil.XLAT("BuildPower");
        Trans[ItemName3].text = UIUtil.XLAT("ResearchPower");
        Trans[ItemName4].text = UIUtil.XLAT("TroopPower");
    }

    /// <summary>
    /// Formats the PowerVO fields as they stand, so the values read zero until the first update has
    /// filled them.
    /// </summary>
    protected override void OnUpdateItem()
    {
        var data = Singleton<CityInfoDataCenter>.Instance.PowerVO;

        Trans[ItemValue1].text = DataUtil.NumberFormat(data.TotalPower);
        Trans[ItemValue2].text = DataUtil.NumberFormat(data.BuildPower);
        Trans[ItemValue3].text = DataUtil.NumberFormat(data.ResearchPower);
        Trans[ItemValue4].text = DataUtil.NumberFormat(data.TroopPower);
    }
}

public class CityInfoProductionItem : CityInfoItemBase
{
    const string FoodLabel = "ContainerRes/Food/Label";
    const string WoodLabel = "ContainerRes/Wood/Label";
    const string StoneLabel = "ContainerRes/Stone/Label";
    const string IronLabel = "ContainerRes/Iron/Label";

    protected override void OnInit()
    {
        base.OnInit();

        Trans.Init(new string[]
                   {
            FoodLabel, WoodLabel, StoneLabel, IronLabel
        });

        SetTitle("Production");
    }

    protected override void OnUpdateItem()
    {
        var produceVO = Singleton<CityInfoDataCenter>.Instance.ProduceVO;

        // Each speed is shown as a per-hour rate by appending "/h" to the formatted number.
        Trans[FoodLabel].text = DataUtil.NumberFormat(produceVO.FoodSpeed) + "/h";
        Trans[WoodLabel].text = DataUtil.NumberFormat(produceVO.WoodSpeed) + "/h";
        Trans[StoneLabel].text = DataUtil.NumberFormat(produceVO.StoneSpeed) + "/h";
        Trans[IronLabel].text = DataUtil.NumberFormat(produceVO.IronSpeed) + "/h";
    }
}

/// <summary>
/// Troop panel: the same four-row layout as the power panel, filled from TroopVO.
/// </summary>
public class CityInfoTroopItem : CityInfoItemBase
{
    protected override void OnInit()
    {
        base.OnInit();

        Trans.Init(new string[]
                   {
                       ItemName1, ItemName2, ItemName3, ItemName4,
                       ItemValue1, ItemValue2, ItemValue3, ItemValue4
                   });

        SetTitle("Troops");

        Trans[ItemName1].text = UIUtil.XLAT("TotalTroops");
        Trans[ItemName2].text = UIUtil.XLAT("CityTroops");
        Trans[ItemName3].text = UIUtil.XLAT("CityTrap");
        Trans[ItemName4].text = UIUtil.XLAT("CityHurtSoldier");
    }

    protected override void OnUpdateItem()
    {
        var vo = Singleton<CityInfoDataCenter>.Instance.TroopVO;
        Trans[ItemValue1].text = DataUtil.NumberFormat(vo.TotalTroops);
        Trans[ItemValue2].text = DataUtil.NumberFormat(vo.CityTroops);
        Trans[ItemValue3].text = DataUtil.NumberFormat(vo.CityTrap);
        Trans[ItemValue4].text = DataUtil.NumberFormat(vo.CityHurtSoldier);
    }
}
