/*
 * Defines the shop table for protobuf-net: ShopData holds rows as repeated field 1, and each
 * ShopPB row has eleven required members tagged 1 to 11. Most are ints or strings, but PropID and
 * NeedItem hold ItemField values, encoded with the format of that type under their own tags. Both
 * classes keep unknown fields in an extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace SoltaTo.PB.Table
{

    [Serializable, ProtoContract(Name = @"ShopData")]
    public class ShopData : IExtensible
    {
        /// <summary>
        /// Get-only list: decoding appends rows to this instance, in the order they appear on the
        /// wire.
        /// </summary>
        private readonly List<ShopPB> _shopPB = new List<ShopPB>();
        [ProtoMember(1, Name = @"shopPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ShopPB> shopPB
        {
            get { return _shopPB; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    }

    [Serializable, ProtoContract(Name = @"ShopPB")]
    public class ShopPB : IExtensible
    {
        private int _ID;
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _Name;
        /// <summary>
        /// Name and Txt are length-prefixed UTF-8 strings at tags 2 and 7.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private int _ShopType;
        /// <summary>
        /// ShopType and SubType are separate ints; neither is checked against the other.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"ShopType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ShopType
        {
            get { return _ShopType; }
            set { _ShopType = value; }
        }
        private int _SubType;
        [ProtoMember(4, IsRequired = true, Name = @"SubType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SubType
        {
            get { return _SubType; }
            set { _SubType = value; }
        }
        private ItemField _PropID;
        /// <summary>
        /// PropID at tag 5 and NeedItem at tag 8 share the ItemField type but are separate fields;
        /// swapping their tags would silently exchange them in data already written.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"PropID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ItemField PropID
        {
            get { return _PropID; }
            set { _PropID = value; }
        }
        private int _Sort;
        [ProtoMember(6, IsRequired = true, Name = @"Sort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Sort
        {
            get { return _Sort; }
            set { _Sort = value; }
        }
        private string _Txt;
        [ProtoMember(7, IsRequired = true, Name = @"Txt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Txt
        {
            get { return _Txt; }
            set { _Txt = value; }
        }
        private ItemField _NeedItem;
        /// <summary>
        /// NeedItem is read the same way as PropID; the two may hold different values and nothing
        /// here compares them.
        /// </summary>
        [ProtoMember(8, IsRequired = true, Name = @"NeedItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ItemField NeedItem
        {
            get { return _NeedItem; }
            set { _NeedItem = value; }
        }
        private int _Sold;
        [ProtoMember(9, IsRequired = true, Name = @"Sold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Sold
        {
            get { return _Sold; }
            set { _Sold = value; }
        }
        private int _PurchaseType;
        [ProtoMember(10, IsRequired = true, Name = @"PurchaseType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PurchaseType
        {
            get { return _PurchaseType; }
            set { _PurchaseType = value; }
        }
        private int _PurchaseLimit;
        /// <summary>
        /// PurchaseType and PurchaseLimit are plain ints; nothing in this class enforces a limit or
        /// ties it to Sold at tag 9.
        /// </summary>
        [ProtoMember(11, IsRequired = true, Name = @"PurchaseLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PurchaseLimit
        {
            get { return _PurchaseLimit; }
            set { _PurchaseLimit = value; }
        }
        /// <summary>
        /// Holds tags this row does not declare so they are written back with it.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
