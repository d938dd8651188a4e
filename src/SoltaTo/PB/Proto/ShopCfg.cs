/*
 * Defines the shop messages. ShopHotItem and ShopItem describe shop entries with the same kinds of
 * data, and ShopLabel pairs a label id with a name. Every field in all three classes is required,
 * so each is written even at 0; none of the fields is optional or repeated. Each class keeps
 * unknown tags in its extension object, so they survive a round trip.
 */
using System;
using ProtoBuf;
namespace SoltaTo.PB.Proto
{
    /// <summary>
    /// ShopHotItem and ShopItem share six field names but not their tag numbers. ShopItem puts
    /// label_id at 2 and vip at 7, so its prop_id is tag 3 and its gold is tag 8. Bytes written as
    /// one type and read as the other put values in the wrong fields: a ShopHotItem's prop_id (tag
    /// 2) would land in ShopItem.label_id.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ShopHotItem")]
    public class ShopHotItem : IExtensible
    {
        private int _id;
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _prop_id;
        [ProtoMember(2, IsRequired = true, Name = @"prop_id", DataFormat = DataFormat.TwosComplement)]
        public int prop_id
        {
            get { return _prop_id; }
            set { _prop_id = value; }
        }

        private string _name;
        /// <summary>
        /// name is a required string sent as length-prefixed UTF-8. The field starts null, so a new
        /// item has no name until one is assigned.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _countof;
        [ProtoMember(4, IsRequired = true, Name = @"countof", DataFormat = DataFormat.TwosComplement)]
        public int countof
        {
            get { return _countof; }
            set { _countof = value; }
        }

        private int _index;
        [ProtoMember(5, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// gold is written as an int varint, so amounts below 128 take one byte and amounts up to
        /// 16383 take two; a negative amount would take ten.
        /// </summary>
        private int _gold;
        [ProtoMember(6, IsRequired = true, Name = @"gold", DataFormat = DataFormat.TwosComplement)]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two required fields only. label_id is an int of the same type as ShopItem.label_id, and
    /// label_name is a length-prefixed string.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ShopLabel")]
    public class ShopLabel : IExtensible
    {
        private int _label_id;
        [ProtoMember(1, IsRequired = true, Name = @"label_id", DataFormat = DataFormat.TwosComplement)]
        public int label_id
        {
            get { return _label_id; }
            set { _label_id = value; }
        }

        private string _label_name;
        [ProtoMember(2, IsRequired = true, Name = @"label_name", DataFormat = DataFormat.Default)]
        public string label_name
        {
            get { return _label_name; }
            set { _label_name = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Eight required fields, two more than ShopHotItem. Because all of them are required, even a
    /// vip or gold of 0 costs two bytes each: one key byte and one varint byte.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ShopItem")]
    public class ShopItem : IExtensible
    {
        private int _id;
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _label_id;
        [ProtoMember(2, IsRequired = true, Name = @"label_id", DataFormat = DataFormat.TwosComplement)]
        public int label_id
        {
            get { return _label_id; }
            set { _label_id = value; }
        }

        private int _prop_id;
        [ProtoMember(3, IsRequired = true, Name = @"prop_id", DataFormat = DataFormat.TwosComplement)]
        public int prop_id
        {
            get { return _prop_id; }
            set { _prop_id = value; }
        }

        private string _name;
        [ProtoMember(4, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _countof;
        [ProtoMember(5, IsRequired = true, Name = @"countof", DataFormat = DataFormat.TwosComplement)]
        public int countof
        {
            get { return _countof; }
            set { _countof = value; }
        }

        private int _index;
        [ProtoMember(6, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        private int _vip;
        [ProtoMember(7, IsRequired = true, Name = @"vip", DataFormat = DataFormat.TwosComplement)]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }

        private int _gold;
        [ProtoMember(8, IsRequired = true, Name = @"gold", DataFormat = DataFormat.TwosComplement)]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }

        /// <summary>
        /// Tags that ShopItem does not declare, such as any beyond 8, are held here on read and
        /// written back out.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
