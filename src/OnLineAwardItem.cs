/*
 * Shows one reward given as a KvField: Key is an ItemTable id and Value is the count. It draws an
 * icon, quality frame, count and an optional value badge, and clicking it toasts the item's name.
 */
using UnityEngine;
using SoltaTo.PB.Table;

public class OnLineAwardItem : UIBase {
	public const string Icon = "Icon";
	public const string Quality = "Quality";
	public const string CountLab = "CountBg/CountLab";
    public const string ValueLab = "ValueBg/ValueLab";
    public const string ValueBg = "ValueBg";
	int awardId = 0;
	public OnLineAwardItem(){
		
	}
	#region implemented overrides for UIBase

	protected override void OnInit ()
	{
		Trans.Init (new string[]{
			Icon,
			Quality,
			CountLab,
            ValueLab,
            ValueBg
		});
		UITransEvent.Get (gameObject).onClick = OnGoodsBtn;
	}
	
	#endregion

	public void UpdateView(KvField kvField){
        if (TableDataMgr.GetTable<ItemTable>().GetData(kvField.Key) != null)
        {
            // Falls back to item_default when the atlas has no sprite with the item's icon name.
            Trans[Icon].sprite.spriteName = Trans[Icon].sprite.atlas.GetSprite(TableDataMgr.GetTable<ItemTable>().GetData(kvField.Key).Icon) == null ? "item_default" : TableDataMgr.GetTable<ItemTable>().GetData(kvField.Key).Icon;
            Trans[Quality].sprite.spriteName = DataUtil.GetPropQualityName(TableDataMgr.GetTable<ItemTable>().GetData(kvField.Key).Quality);
			
            Trans[ValueLab].label.text = TableDataMgr.GetTable<ItemTable>().GetData(kvField.Key).ArtFont;

            // The value badge shows only for a non-empty ArtFont.
            if (TableDataMgr.GetTable<ItemTable>().GetData(kvField.Key).ArtFont != null && TableDataMgr.GetTable<ItemTable>().GetData(kvField.Key).ArtFont != string.Empty)
            {
                Trans[ValueBg].activeSelf = true;
            }
            else {
                Trans[ValueBg].activeSelf = false;
            }
        }
		// The id and count are set even when the item row is missing. For example, Value 5 shows
		// "X5".
		awardId = kvField.Key;
		Trans [CountLab].text = "X"+kvField.Value.ToString ();
	}

	void OnGoodsBtn(){
        Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT(TableDataMgr.GetTable<ItemTable>().GetData(awardId).Name, false));
	}
}
