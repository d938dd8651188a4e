/*
 * Builds one text line per returned item and leaves the cancel itself to whoever sets OnConfirm.
 * Items missing from ItemTable show their bare ID instead of a translated name: ID 2001 with Count
 * 5 gives "2001 x5".
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Table;

/// <summary>
/// Asks before an upgrade in progress is cancelled: lists the items given back and runs OnConfirm
/// when confirmed; either button closes it.
/// </summary>
public class CancelUpgradeWindow : UIPopup
{
    private const string itemsLabel = "LabelItems";
    private const string confirmBtn = "BtnConfirm";
    private const string cancelBtn = "BtnCancel";

    public Callback OnConfirm;

    protected override void OnInit()
    {
        Trans.Init(new string[] { itemsLabel, confirmBtn, cancelBtn });
        Trans[confirmBtn].onClick = () =>
        {
            if (OnConfirm != null)
            {
                OnConfirm();
            }
            // The window closes after OnConfirm runs, and also when OnConfirm is unset, so
            // confirming never leaves it open.
            Singleton<UIMgr>.Instance.PopUI(this);
        };
        Trans[cancelBtn].onClick = () => { Singleton<UIMgr>.Instance.PopUI(this); };
    }

    public void InitWindow(List<ItemField> items)
    {
        List<string> lines = new List<string>();
        foreach (ItemField item in items)
        {
            ItemPB itemPB = TableDataMgr.GetTable<ItemTable>().GetData(item.ItemID);
            lines.Add((itemPB == null ? item.ItemID.ToString() : UIUtil.XLAT(itemPB.Name)) + " x" + item.Count);
        }
        Trans[itemsLabel].text = string.Join("\n", lines.ToArray());
    }
}
