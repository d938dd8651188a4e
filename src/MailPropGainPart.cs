/*
 * Draws a block of prop icons from an item list. Earlier icons are destroyed, then items whose
 * table PosType is prop are kept and each is cloned from the BlockItem template into the grid.
 * When firstNum is given, leading entries are tagged as first-kill rewards. If nothing is drawn,
 * the part hides itself. Otherwise the grid is repositioned and the wrapper widget is sized to the
 * result.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;
using ItemsField = SoltaTo.PB.Proto.ItemsField;
using SoltaTo.PB.Table;

public class MailPropGainPart : FindNoder
{
	private const string head = "head";
	private const string itemPrefab = "BlockItem";
	private const string grid = "grid";

	/// <summary>
	/// A widget on this object, fetched or added by ComUtil.GetSafeComponent, whose size
	/// UpdateWrapWidget sets. Its pivot is set to Top so the top edge stays fixed when the height
	/// changes.
	/// </summary>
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
	/// firstNum is how many leading entries of items are first-kill rewards. The default 0 means no
	/// tag is touched.
	/// </summary>
	public void DrawPart(List<ItemsField> items , int firstNum =0)
	{
		// Icons are detached from their parent before Destroy, which only takes effect at the end
		// of the frame. Without the detach, they would still count in the grid reposition and
		// bounds below.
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
			// Assets and every other non-prop type are skipped here. MailResGainPart draws the
			// assets.
			if (itemdata.PosType != (int)PropPosType.EMZBC_Prop)
			{
				continue; 
			}

			// Icons from the previous call are removed above before new copies are added.
			Transform go = GameObject.Instantiate(Trans[itemPrefab].gameObject).transform;
			rows.Add(go);
			ComUtil.AttachIdentity(Trans[grid].transform, go);
			go.gameObject.SetActive(true);

			// Each icon is shown at 80% of the template's scale.
			go.localScale = Vector3.one * 0.8f;
			BlockView item = go.GetComponent<BlockView>();
			if (item == null)
			{
				Debuger.LogError("prefabPrefabs/UI/Common/BlockItem  lose script----->" + typeof(BlockView).FullName);
				continue;
			}
			
			item.InitBlock(new ItemBase(itemId, ItemType.propItem) , false, 1, false);
			item.SetCount(count);
			// Tagging uses i, the position in items, and skipped entries count too. An icon
			// without a firstKillTag child jumps to the next item, so it is not added to
			// displayNum.
			if (firstNum != 0)
			{
				Transform firstKillTag = go.Find("firstKillTag");
				if (firstKillTag==null)
				{
					continue;
				}
				if (i < firstNum) { firstKillTag.gameObject.SetActive(true); }
				else { firstKillTag.gameObject.SetActive(false); }
			}
			displayNum++;
		}
		// displayNum counts only icons that reached the end of the loop. With none, the part is
		// hidden.
		if (displayNum == 0)
		{
			gameObject.SetActive(false);
			return;
		}

		Trans[grid].grid.Reposition();
		UpdateWrapWidget();
	}

	/// <summary>
	/// The wrapper takes the size of the bounds of this object's child widgets, truncated to whole
	/// units.
	/// </summary>
	private void UpdateWrapWidget()
	{
		Bounds bound = NGUIMath.CalculateRelativeWidgetBounds(transform, string.Empty);
		wrap.width = (int)(bound.size.x);
		wrap.height = (int)(bound.size.y);
	}
}
