/*
 * Shows one reward entry: it looks up the item by ItemID in the item table and fills the icon,
 * quality frame, localized name and count. When no row is found, the widgets keep what they showed
 * before.
 */
using UnityEngine;
using SoltaTo.PB.Table;

public class BoxShowItem : UIBase
{
    private const string Icon = "iconSpr/Icon";

    private const string Quality = "iconSpr/Quality";

    private const string awardNameLbl = "awardNameLbl";

    private const string awardNumLbl = "awardNumLbl";

    protected override void OnInit()
    {
        Trans.Init(new string[]
        {
            BoxShowItem.Icon,
            BoxShowItem.Quality,
            BoxShowItem.awardNameLbl,
            BoxShowItem.awardNumLbl
        });
    }

    public void UpdateView(SoltaTo.PB.Table.ItemField item)
    {
        ItemPB data = TableDataMgr.GetTable<ItemTable>().GetData(item.ItemID);
        if (data != null)
        {
            // Falls back to "item_default" when the atlas has no sprite with the item's icon name,
            // so missing art shows a placeholder instead of an empty sprite.
            this.Trans[BoxShowItem.Icon].sprite.spriteName = (this.Trans[BoxShowItem.Icon].sprite.atlas.GetSprite(data.Icon) != null) ? data.Icon : "item_default";
            this.Trans[BoxShowItem.Quality].sprite.spriteName = DataUtil.GetPropQualityName(data.Quality, false);
            this.Trans[BoxShowItem.awardNameLbl].text = UIUtil.XLAT(data.Name, false, false);
            this.Trans[BoxShowItem.awardNumLbl].text = item.Count.ToString();
        }
    }
}
