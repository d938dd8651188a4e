/*
 * Defines the protobuf-net wire contracts for building exchanges: request/response pairs for
 * finishing a build at once, collecting resources, speeding up with items, reading attributes,
 * free completion, opening a position group and unlocking, plus one push message that carries a
 * BuildInfo. Each class only holds data, and attributes bind its fields to protobuf tag numbers,
 * so protobuf-net drives both encoding and decoding. Every class keeps an extension slot for tags
 * it does not map. Each also has a nested DEF enum whose single ID value numbers the message, and
 * every response is numbered one above its request (2710/2711, 2712/2713 and so on).
 */
namespace SoltaTo.PB.Proto
{
    /// <summary>
    /// Request holding one required id. The DEF value 2710 pairs it with BuildAtOnceResp at 2711.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuildAtOnceReq")]
    public class BuildAtOnceReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Parameterless constructor that gives protobuf-net an empty instance to fill field by
        /// field while decoding.
        /// </summary>
        public BuildAtOnceReq() { }
        
        private int _id;
        /// <summary>
        /// IsRequired = true makes protobuf-net write the field even when it holds the default, so
        /// an id of 0 still goes on the wire under tag 1. TwosComplement encodes the int as a plain
        /// varint, so any negative id costs ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Holds fields whose tags this class does not declare. It stays null until protobuf-net
        /// asks for it with createIfMissing set, so a message that carries only known tags
        /// allocates nothing extra.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so it is reached only through the IExtensible interface. The
        /// shared helper takes the field by ref so it can create the extension and store it in
        /// place, which lets unknown tags survive a decode followed by a re-encode.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Nested enum that holds only this message's number. None of the members of this class
        /// read it.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 2710)]
            ID = 2710,
        }

    }
    
    /// <summary>
    /// Response to BuildAtOnceReq. Tag 1 carries the required building state, and tags 2 and 3 are
    /// optional and may be absent from a decoded message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuildAtOnceResp")]
    public class BuildAtOnceResp : global::ProtoBuf.IExtensible
    {
        public BuildAtOnceResp() { }
        
        private BuildInfo _buildinfo;
        /// <summary>
        /// Required nested message, written length-delimited under tag 1. The field has no
        /// initializer, so it is null until a caller sets it or a decode supplies tag 2's neighbour
        /// tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"buildinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public BuildInfo buildinfo
        {
            get { return _buildinfo; }
            set { _buildinfo = value; }
        }

        /// <summary>
        /// Optional field. When it is null, nothing is written for tag 2. After a decode without
        /// tag 2 it stays null, so readers must check it before use. DefaultValue(null) matches the
        /// field initializer.
        /// </summary>
        private Reward _reward = null;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Reward reward
        {
            get { return _reward; }
            set { _reward = value; }
        }

        /// <summary>
        /// Same optional rule as reward, under tag 3: a null BuildResInfo is skipped on encode and
        /// left null on decode.
        /// </summary>
        private BuildResInfo _buildresinfo = null;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"buildresinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BuildResInfo buildresinfo
        {
            get { return _buildresinfo; }
            set { _buildresinfo = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 2711)]
            ID = 2711,
        }

    }
    
    /// <summary>
    /// Request carrying a list of ids in one message. A fresh instance with an empty list encodes
    /// to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CollectResourceReq")]
    public class CollectResourceReq : global::ProtoBuf.IExtensible
    {
        public CollectResourceReq() { }
        
        /// <summary>
        /// Created once and never replaced, because the property has no setter. Callers add ids to
        /// this list, and protobuf-net appends decoded values to it. Decoding into an instance that
        /// already holds ids therefore keeps the old entries in front of the new ones.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _ids = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// IsPacked is not set, so each id is written as its own tag-1 varint. For example, ids {4,
        /// 9, 12} become three separate tag-1 entries of two bytes each (six bytes), not one packed
        /// block.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> ids
        {
            get { return _ids; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 2712)]
            ID = 2712,
        }

    }
    
    /// <summary>
    /// Response to CollectResourceReq with two repeated fields that are encoded independently of
    /// each other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CollectResourceResp")]
    public class CollectResourceResp : global::ProtoBuf.IExtensible
    {
        public CollectResourceResp() { }
        
        private readonly global::System.Collections.Generic.List<int> _ids = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(1, Name = @"ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> ids
        {
            get { return _ids; }
        }
  
        /// <summary>
        /// Rewards are appended in the order they arrive on the wire. Nothing in this type ties
        /// reward[i] to ids[i], so the two lists can hold different counts.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Reward> _reward = new global::System.Collections.Generic.List<Reward>();
        [global::ProtoBuf.ProtoMember(2, Name = @"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Reward> reward
        {
            get { return _reward; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 2713)]
            ID = 2713,
        }

    }

    /// <summary>
    /// Request naming a target by id together with the item data to apply. Both fields are
    /// required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UseItemofSpeedUpBuildingHouseReq")]
    public class UseItemofSpeedUpBuildingHouseReq : global::ProtoBuf.IExtensible
    {
        public UseItemofSpeedUpBuildingHouseReq() { }

        private int _id;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// ItemsField is encoded as a length-delimited nested message under tag 2. Like the other
        /// reference-typed fields here, it starts as null.
        /// </summary>
        private ItemsField _iteminfo;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"iteminfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ItemsField iteminfo
        {
            get { return _iteminfo; }
            set { _iteminfo = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 2716)]
            ID = 2716,
        }

    }

    /// <summary>
    /// Response that returns only the updated BuildInfo. Unlike BuildAtOnceResp, it has no optional
    /// reward or resource fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UseItemofSpeedUpBuildingHouseResp")]
    public class UseItemofSpeedUpBuildingHouseResp : global::ProtoBuf.IExtensible
    {
        public UseItemofSpeedUpBuildingHouseResp() { }

        private BuildInfo _buildinfo;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"buildinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public BuildInfo buildinfo
        {
            get { return _buildinfo; }
            set { _buildinfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 2717)]
            ID = 2717,
        }

    }

    /// <summary>
    /// Request for the attributes of one id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuildAttributeReq")]
    public class BuildAttributeReq : global::ProtoBuf.IExtensible
    {
        public BuildAttributeReq() { }

        private int _id;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 2718)]
            ID = 2718,
        }

    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuildAttributeResp")]
    public class BuildAttributeResp : global::ProtoBuf.IExtensible
    {
        public BuildAttributeResp() { }

        /// <summary>
        /// The response carries an id in its own tag 1, so the id travels together with the
        /// attribute list.
        /// </summary>
        private int _id;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Follows the same add-only list rule as the other repeated fields here. AttrKV entries
        /// are appended in wire order, and an absent tag 2 leaves the list empty, never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AttrKV> _attributes = new global::System.Collections.Generic.List<AttrKV>();
        [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"attributes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AttrKV> attributes
        {
            get { return _attributes; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 2719)]
            ID = 2719,
        }

    }

    /// <summary>
    /// Message numbered 2721 that has no request class in this file. It carries one required
    /// BuildInfo under tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UpdateBuildPush")]
    public class UpdateBuildPush : global::ProtoBuf.IExtensible
    {
        public UpdateBuildPush() { }
        
        private BuildInfo _buildinfo;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"buildinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public BuildInfo buildinfo
        {
            get { return _buildinfo; }
            set { _buildinfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 2721)]
            ID = 2721,
        }

    }
    
    /// <summary>
    /// Request with only a required id. Its response, FreeCompleteBuildingResp, has no fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FreeCompleteBuildingReq")]
    public class FreeCompleteBuildingReq : global::ProtoBuf.IExtensible
    {
        public FreeCompleteBuildingReq() { }
        
        private int _id;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 2726)]
            ID = 2726,
        }

    }
    
    /// <summary>
    /// Empty body, so a fresh instance serializes to zero bytes. Its only distinguishing content is
    /// the DEF value 2727.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FreeCompleteBuildingResp")]
    public class FreeCompleteBuildingResp : global::ProtoBuf.IExtensible
    {
        public FreeCompleteBuildingResp() { }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 2727)]
            ID = 2727,
        }

    }
    
    /// <summary>
    /// Request naming a group by group_id. The reply reports a separate new_group_id field instead
    /// of echoing this one.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"OpenPosGroupReq")]
    public class OpenPosGroupReq : global::ProtoBuf.IExtensible
    {
        public OpenPosGroupReq() { }
        
        private int _group_id;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"group_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int group_id
        {
            get { return _group_id; }
            set { _group_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 2728)]
            ID = 2728,
        }

    }
    
    /// <summary>
    /// Response with one required int, which is written even when it is 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"OpenPosGroupResp")]
    public class OpenPosGroupResp : global::ProtoBuf.IExtensible
    {
        public OpenPosGroupResp() { }
        
        private int _new_group_id;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"new_group_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int new_group_id
        {
            get { return _new_group_id; }
            set { _new_group_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 2729)]
            ID = 2729,
        }

    }
    
    /// <summary>
    /// Three required ints, each written even when it is 0. For id=5, item_id=7 and num=1, the body
    /// has three varint fields with keys 0x08, 0x10 and 0x18 and values 5, 7 and 1, six bytes in
    /// total.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UnlockBuildingReq")]
    public class UnlockBuildingReq : global::ProtoBuf.IExtensible
    {
        public UnlockBuildingReq() { }
        
        private int _id;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _item_id;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private int _num;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 2730)]
            ID = 2730,
        }

    }
    
    /// <summary>
    /// Response that carries back only an id under tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UnlockBuildingResp")]
    public class UnlockBuildingResp : global::ProtoBuf.IExtensible
    {
        public UnlockBuildingResp() { }
        
        private int _id;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 2731)]
            ID = 2731,
        }

    }
}
