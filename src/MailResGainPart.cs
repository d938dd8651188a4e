/*
 * Draws the resource rows of a mail. Earlier rows are destroyed, then items whose table PosType is
 * asset are kept and each is cloned from the item template into the grid. Each row shows the item
 * icon, translated name and formatted count. If no row is drawn, the part hides itself. Otherwise
 * the grid is repositioned and the wrapper widget is sized to the rows.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;
using ItemsField = SoltaTo.PB.Proto.ItemsField;
using SoltaTo.PB.Table;

public class MailResGainPart : FindNoder
{
	private const string head = "head";
	private const string itemPrefab = "item";
	private const string grid = "grid";

	private UIWidget wrap;
	private List<Transform> rows = new List<Transform>();

	protected override void OnInit()
	{
		Trans.Init(new string[] { head, itemPrefab, grid });
		wrap = ComUtil.GetSafeComponent<UIWidget>(gameObject);
		wrap.pivot = UIWidget.Pivot.Top;
	}

	public void SetTitle(string title)
	{
		Trans[head].label.text = title;
	}

	/// <summary>
	/// The same steps as MailPropGainPart.DrawPart, but for assets and without first-kill tagging.
	/// </summary>
	public void DrawPart(List<ItemsField> items)
	{
		// Rows are detached before Destroy so they drop out of the grid reposition and bounds in
		// this same frame.
		foreach (Transform row in rows)
		{
			row.parent = null;
			GameObject.Destroy(row.gameObject);
		}
		rows.Clear();
		int displayNum = 0;
		for (int i = 0; i < items.Count; i++)
		{
			int itemId = items[i].item_id;
			int count = items[i].count;

            ItemPB itemdata = TableDataMgr.GetTable<ItemTable>().GetData(itemId);
			if (itemdata == null)
			{
				Debuger.LogError("配置表错误---->" + itemId);
				continue;
			}

			// Props and every other non-asset type are skipped here. MailPropGainPart draws the
			// props.
			if (itemdata.PosType != (int)PropPosType.EMZBC_Asset)
			{
				continue; 
			}

			// Rows from the previous call are removed above before new copies are added.
			Transform go = GameObject.Instantiate(Trans[itemPrefab].gameObject).transform;
			rows.Add(go);
			ComUtil.AttachIdentity(Trans[grid].transform, go);
			go.gameObject.SetActive(true);

			MailResDetailItem item = go.GetComponent<MailResDetailItem>();
			if (item == null)
			{
				Debuger.LogError("prefabPrefabs/UI/Common/MailSystem/MailResDetailItem  lose script----->" + typeof(MailResDetailItem).FullName);
				continue;
			}

            string icon = itemdata.Icon;
            string left = UIUtil.XLAT(itemdata.Name);
            string right = DataUtil.NumberFormat(count);
            // The name goes left, the count right, and the center is null. i is the position in
            // items, skipped entries included, and it goes to SetBaseSprite.
            item.Set(i, icon, left, null, right);

			displayNum++;
		}
		// Only rows that got their MailResDetailItem are counted. With none, the part hides
		// itself.
		if (displayNum == 0)
		{
			gameObject.SetActive(false);
			return;
		}

		Trans[grid].grid.Reposition();
		UpdateWrapWidget();
	}

	/// <summary>
	/// The wrapper takes the truncated size of the bounds of this object's child widgets.
	/// </summary>
	private void UpdateWrapWidget()
	{
		Bounds bound = NGUIMath.CalculateRelativeWidgetBounds(transform, string.Empty);
		wrap.width = (int)(bound.size.x);
		wrap.height = (int)(bound.size.y);
	}
}
