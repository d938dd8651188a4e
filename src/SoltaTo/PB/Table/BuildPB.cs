/*
 * Describes one row of the building table as a protobuf-net contract. Each private field backs a
 * property, and that property's ProtoMember tag fixes its place on the wire, so stored data is
 * matched to properties by tag number and not by name. The scalar and string members at tags 1 to
 * 7 and 11 to 15 are required, so the serializer writes them even when they hold zero. The three
 * button lists and the members at tags 16 and 17 may be absent. Fields with tags this class does
 * not declare are kept in the extension object, not dropped.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace SoltaTo.PB.Table
{
    /// <summary>
    /// 建筑表定义
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuildPB")]
    public class BuildPB : global::ProtoBuf.IExtensible
    {

        private int _ID;          //!id
        private string _Name;          //!建筑名称
        private int _OpnLv;          //!开启等级
        private string _Txt;          //!功能描述
        private int _About;          //!规格
        /// <summary>
        /// Only 0 and 1 are described beside it, but nothing here checks the range, so any int read
        /// from the data is stored as it is.
        /// </summary>
        private int _IsFixed;          //(0=不可拆除1=可拆除
        /// <summary>
        /// default(int) is 0, the same value an uninitialised int field already has. Because tag 7
        /// is required, that 0 is still written out.
        /// </summary>
        private int _Dismantle = default(int);          //拆除是否收费（0=收费，1=不收费）
        /// <summary>
        /// Readonly and created here, so the list always exists. The property at tag 8 has no
        /// setter, so deserialization appends incoming values to this instance, and a row with no
        /// values leaves it empty rather than null.
        /// </summary>
        private readonly List<int> _FreeButton = new List<int>();          //!免费
        private readonly List<int> _ProductingButton = new List<int>(); //!生产中
        private readonly List<int> _BuildingButton = new List<int>();          //!建造中
        private int _Sound;          //!音效ID
        private int _IsProducting;          //!是否有生产
        private int _Sort;          //!排序
        private PosHUD _HUD;          //!头顶信息位置
        private int _ManageType;          //!建筑管理类型，与Building中的显示内容无关，前台建筑管理调用接口需要
        private ItemList _UnlockItems;          //解锁道具
        /// <summary>
        /// Starts as an empty string so that, when tag 17 is missing from the data, the value after
        /// reading matches the DefaultValue declared on the property.
        /// </summary>
        private string _DirectFunction = string.Empty;          //立即生成接口类名，两种值：BuildInterface_TimberYard|BuildInterface_Warehouse
        /// <summary>
        /// Created lazily by GetExtensionObject. It holds any fields whose tags this class does not
        /// declare, so they survive a read and write round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The wire format keys on tag numbers, so renumbering any tag makes previously serialized
        /// tables load into the wrong property or not at all. TwosComplement stores the int as a
        /// plain varint, so a negative value takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"OpnLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int OpnLv
        {
            get { return _OpnLv; }
            set { _OpnLv = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Txt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Txt
        {
            get { return _Txt; }
            set { _Txt = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"About", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int About
        {
            get { return _About; }
            set { _About = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"IsFixed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int IsFixed
        {
            get { return _IsFixed; }
            set { _IsFixed = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"Dismantle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Dismantle
        {
            get { return _Dismantle; }
            set { _Dismantle = value; }
        }

        /// <summary>
        /// Not marked IsPacked, so each element is written as its own tagged varint. An empty list
        /// writes nothing for tag 8.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"FreeButton", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> FreeButton
        {
            get { return _FreeButton; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"ProductingButton", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> ProductingButton
        {
            get { return _ProductingButton; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"BuildingButton", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> BuildingButton
        {
            get { return _BuildingButton; }
        }

        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"Sound", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Sound
        {
            get { return _Sound; }
            set { _Sound = value; }
        }

        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"IsProducting", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int IsProducting
        {
            get { return _IsProducting; }
            set { _IsProducting = value; }
        }

        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"Sort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Sort
        {
            get { return _Sort; }
            set { _Sort = value; }
        }

        /// <summary>
        /// A nested message encoded with DataFormat.Default, which means a length-delimited
        /// sub-message. Being required, it is written on every serialization.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"HUD", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PosHUD HUD
        {
            get { return _HUD; }
            set { _HUD = value; }
        }
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"ManageType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ManageType
        {
            get { return _ManageType; }
            set { _ManageType = value; }
        }

        /// <summary>
        /// Optional with DefaultValue(null), so a null value is left off the wire. A row without
        /// tag 16 keeps null, so readers of UnlockItems must handle null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"UnlockItems", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public ItemList UnlockItems
        {
            get { return _UnlockItems; }
            set { _UnlockItems = value; }
        }
        /// <summary>
        /// Because it matches DefaultValue(""), an empty string is not written. Any other text is
        /// written at tag 17 as a length-prefixed string.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"DirectFunction", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string DirectFunction
        {
            get { return _DirectFunction; }
            set { _DirectFunction = value; }
        }
        /// <summary>
        /// Explicit IExtensible implementation. With createIfMissing false it can return null when
        /// no unknown fields were read; with true it allocates the store in extensionObject and
        /// returns it.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
