/*
 * Loads ItemPB rows and looks items up by ShopID, by ID, or by Type and Subtypes together, each by
 * scanning DataList. GetSubTypeByID builds on the ID lookup and turns a miss into 0.
 */
namespace SoltaTo.PB.Table
{
    using System;
    using System.Collections.Generic;
    using SoltaTo.Util;

    public class ItemTable : TableBase<ItemPB, ItemData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "ItemPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(ItemData data)
        {
            base.Init(data.itemPB);
        }

        public ItemPB GetDataByShopID(int shopID)
        {
            // If several rows share the ShopID, the first one wins.
            ItemPB item = base.DataList.Find<ItemPB>(data => shopID == data.ShopID);
            if (item == null)
            {
                base.Error(new object[] { "ShopID", shopID });
            }
            return item;
        }
        public ItemPB GetDataByID(int ID)
        {
            ItemPB item = base.DataList.Find<ItemPB>(data => ID == data.ID);
            if (item == null)
            {
                base.Error(new object[] { "ShopID", ID });
            }
            return item;
        }

        public List<ItemPB> GetDataByTypeAndSub(int type, int subType)
        {
            // Both Type and Subtypes must match, so type 1 with subType 3 skips rows of type 1
            // that have other subtypes.
            List<ItemPB> all = base.DataList.FindAll<ItemPB>(delegate (ItemPB data) {
                return (type == data.Type) && (subType == data.Subtypes);
            });
            if (all.Count == 0)
            {
                base.Error(new object[] { "Type", type, "SubType", subType });
            }
            return all;
        }

        public int GetSubTypeByID(int id)
        {
            ItemPB data = this.GetDataByID(id);
            // On a miss both GetDataByID and this check log, so one failed call produces two Error
            // calls. The returned 0 cannot be told apart from a real Subtypes value of 0.
            if (data == null)
            {
                base.Error(new object[] { "ID", id });
                return 0;
            }
            return data.Subtypes;
        }
    }
}
