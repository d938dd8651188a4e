/*
 * Defines protobuf-net message contracts for buying an item, using treasure and using a buff. Each
 * class is a plain data holder that the serializer reads and writes by field tag number. Requests
 * carry what is spent: either a list of ItemsField, or an id, a type and one item. Responses
 * return a single Reward. Each class nests a DEF enum whose ID is its message number, and in both
 * request/response pairs the response's number is one above the request's. Each class also keeps
 * an extension object, so fields it does not declare are retained on decode and written back on
 * encode.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace SoltaTo.PB.Proto
{
    /// <summary>
    /// Carries only the reward for an item purchase, under tag 1; its DEF ID 2003 sits just below
    /// the treasure and buff messages numbered 2004 to 2007.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"BuyItemResp")]
    public class BuyItemResp : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 2003)]
            ID = 2003
        }

        private Reward _reward;
        [ProtoMember(1, IsRequired = true, Name = @"reward", DataFormat = DataFormat.Default)]
        public Reward reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        /// <summary>
        /// Holds any fields read from the wire whose tags this class does not declare.
        /// Extensible.GetExtensionObject only creates the holder when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"UseBuyTreasureReq")]
    public class UseBuyTreasureReq : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 2004)]
            ID = 2004
        }

        /// <summary>
        /// There is no setter, so protobuf-net fills this existing list on decode, appending one
        /// ItemsField per tag-1 entry. An empty list writes nothing, so a receiver cannot tell an
        /// empty list from an absent one.
        /// </summary>
        private readonly List<ItemsField> _iteminfo = new List<ItemsField>();
        [ProtoMember(1, Name = @"iteminfo", DataFormat = DataFormat.Default)]
        public List<ItemsField> iteminfo
        {
            get { return _iteminfo; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"UseBuyTreasureResp")]
    public class UseBuyTreasureResp : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 2005)]
            ID = 2005
        }

        private Reward _reward;
        [ProtoMember(1, IsRequired = true, Name = @"reward", DataFormat = DataFormat.Default)]
        public Reward reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"UseBuyBuffToReq")]
    public class UseBuyBuffToReq : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 2006)]
            ID = 2006
        }

        private int _id;
        /// <summary>
        /// TwosComplement writes the int as a plain varint: an id of 300 takes two bytes, but any
        /// negative value takes ten because no zigzag step is applied. IsRequired makes the field
        /// get written even when it is 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _type;
        [ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Unlike UseBuyTreasureReq, which sends a list of items, this request carries exactly one
        /// ItemsField, under tag 3, next to the id and type.
        /// </summary>
        private ItemsField _iteminfo;
        [ProtoMember(3, IsRequired = true, Name = @"iteminfo", DataFormat = DataFormat.Default)]
        public ItemsField iteminfo
        {
            get { return _iteminfo; }
            set { _iteminfo = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"UseBuyBuffToResp")]
    public class UseBuyBuffToResp : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 2007)]
            ID = 2007
        }

        private Reward _reward;
        [ProtoMember(1, IsRequired = true, Name = @"reward", DataFormat = DataFormat.Default)]
        public Reward reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
