/*
 * Describes one item row with twenty fields on tags 1 to 20, mixing required ints and strings with
 * optional fields. The optional fields are Invoke, Params, GetBuff, ComNeed and AttributeBonus,
 * and each pairs an initial value with a matching DefaultValue attribute. The serializer skips an
 * optional field whose value equals its default, and a reader that never sees the tag keeps the
 * initial value. Params and ComNeed are ItemList sub-messages and AttributeBonus is an
 * AddAttributeList.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SoltaTo.PB.Table
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"ItemPB")]
    public partial class ItemPB : IExtensible
    {

        private int _ID;
        /// <summary>
        /// Tags 1 to 15 fit their key in one byte. Tags 16 to 20 need two: for Txt, the key (16
        /// &lt;&lt; 3) | 2 = 130 is written as 0x82 0x01.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _Name;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Icon;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Icon", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }

        private string _ArtFont;
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ArtFont", DataFormat = ProtoBuf.DataFormat.Default)]
        public string ArtFont
        {
            get { return _ArtFont; }
            set { _ArtFont = value; }
        }

        private int _Quality;
        /// <summary>
        /// Quality, Type and Subtypes are plain int codes; this class gives them no named values or
        /// range.
        /// </summary>
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Quality", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Quality
        {
            get { return _Quality; }
            set { _Quality = value; }
        }

        private int _Type;
        [ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        private int _Subtypes;
        [ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Subtypes", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Subtypes
        {
            get { return _Subtypes; }
            set { _Subtypes = value; }
        }

        private int _StoreNum;
        [ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"StoreNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int StoreNum
        {
            get { return _StoreNum; }
            set { _StoreNum = value; }
        }

        /// <summary>
        /// The initializer and DefaultValue("") must agree. When Invoke is "", tag 9 is not
        /// written, and decoding a message without tag 9 leaves the "" from here, so the round trip
        /// is exact. If the initializer differed, an absent field would decode to a value the
        /// writer never sent.
        /// </summary>
        private string _Invoke = string.Empty;
        [ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"Invoke", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Invoke
        {
            get { return _Invoke; }
            set { _Invoke = value; }
        }

        private ItemList _Params;
        /// <summary>
        /// IsRequired is false with a null default, so a null Params is left off the wire and
        /// decodes back as null; callers must expect null here.
        /// </summary>
        [ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"Params", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public ItemList Params
        {
            get { return _Params; }
            set { _Params = value; }
        }

        /// <summary>
        /// Same pairing as Invoke: "" is both the initial value and the default, so an empty
        /// GetBuff is omitted and reads back as "".
        /// </summary>
        private string _GetBuff = string.Empty;
        [ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"GetBuff", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string GetBuff
        {
            get { return _GetBuff; }
            set { _GetBuff = value; }
        }

        private ItemList _ComNeed;
        /// <summary>
        /// Optional ItemList under tag 12: null means the field is absent from the encoded row.
        /// </summary>
        [ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"ComNeed", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public ItemList ComNeed
        {
            get { return _ComNeed; }
            set { _ComNeed = value; }
        }

        private int _Sort;
        /// <summary>
        /// Sort returns to the required pattern and is written even when it is 0.
        /// </summary>
        [ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"Sort", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Sort
        {
            get { return _Sort; }
            set { _Sort = value; }
        }

        private int _PosType;
        [ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"PosType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int PosType
        {
            get { return _PosType; }
            set { _PosType = value; }
        }

        private int _PkgType;
        [ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"PkgType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int PkgType
        {
            get { return _PkgType; }
            set { _PkgType = value; }
        }

        private string _Txt;
        /// <summary>
        /// Tag 16 is the first field whose key takes two bytes.
        /// </summary>
        [ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"Txt", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Txt
        {
            get { return _Txt; }
            set { _Txt = value; }
        }

        private int _ItemVal;
        [ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"ItemVal", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ItemVal
        {
            get { return _ItemVal; }
            set { _ItemVal = value; }
        }

        private int _ShopID;
        [ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"ShopID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ShopID
        {
            get { return _ShopID; }
            set { _ShopID = value; }
        }

        private int _AutoUse;
        /// <summary>
        /// AutoUse is a required int; the class itself gives no meaning to particular values.
        /// </summary>
        [ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"AutoUse", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int AutoUse
        {
            get { return _AutoUse; }
            set { _AutoUse = value; }
        }

        private AddAttributeList _AttributeBonus;
        /// <summary>
        /// The last optional member: a null AttributeBonus writes no tag 20 and reads back as null.
        /// </summary>
        [ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"AttributeBonus", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public AddAttributeList AttributeBonus
        {
            get { return _AttributeBonus; }
            set { _AttributeBonus = value; }
        }
        /// <summary>
        /// Keeps unknown tags, so an item encoded with more fields than these twenty is not trimmed
        /// on rewrite.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
}
