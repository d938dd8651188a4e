using System.Collections.Generic;

/// <summary>
/// Common building detail: title, level, description and attribute lines of a BuildingDetailBuilder;
/// its buttons run the builder's back, more-info and remove callbacks. The remove button shows only
/// when the builder names an operation.
/// </summary>
public class BuildingDetailWindow : UIPopup
{
    private const string titleLabel = "LabelTitle";
    private const string levelLabel = "LabelLevel";
    private const string descLabel = "LabelDesc";
    private const string attrLabel = "LabelAttr";
    private const string backBtn = "BtnBack";
    private const string moreInfoBtn = "BtnMoreInfo";
    private const string removeBtn = "BtnRemove";

    private BuildingDetailBuilder builder;

    protected override void OnInit()
    {
        Trans.Init(new string[] { titleLabel, levelLabel, descLabel, attrLabel, backBtn, moreInfoBtn, removeBtn });
        Trans[backBtn].onClick = () =>
        {
            Singleton<UIMgr>.Instance.PopUI(this);
            Run(builder.BackCallbackFunc);
        };
        Trans[moreInfoBtn].onClick = () => { Run(builder.MoreInfoCallbackFunc); };
        Trans[removeBtn].onClick = () =>
        {
            Singleton<UIMgr>.Instance.PopUI(this);
            Run(builder.RemoveCallbackFunc);
        };
    }

    public void InitWindow(BuildingDetailBuilder detailBuilder)
    {
        builder = detailBuilder;
        Trans[titleLabel].text = builder.StrTitle;
        Trans[levelLabel].text = builder.StrLevel;
        Trans[descLabel].text = builder.StrDesc;
        Trans[attrLabel].text = string.Join("\n", builder.ListItem.ToArray());
        Trans[removeBtn].gameObject.SetActive(builder.detailType != BuildOperationType.Null);
    }

    private static void Run(BuildingDetailBuilder.CallbackFunc func)
    {
        if (func != null)
        {
            func();
        }
    }
}
