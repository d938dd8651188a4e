/*
 * Defines protobuf-net wire contracts named for building operations: requests that carry building
 * ids, positions, people counts and a flag, and responses that return BuildInfo, Reward and
 * BuildResInfo messages. Each class only holds data, and protobuf-net reads the ProtoMember tags
 * to map properties to numbered fields, so compatibility depends on tag numbers, not on property
 * names or declaration order. Every class keeps an extension object for fields it does not know
 * and nests a DEF enum whose single ID member holds a number. Request and response pairs use
 * consecutive numbers, such as 2700 and 2701. Required scalar fields are always written, even at
 * zero or false, while a null optional message is left off the wire.
 */
using pb = global::ProtoBuf;
namespace SoltaTo.PB.Proto
{

    /// <summary>
    /// Carries two required fields, an int id at tag 1 and a bool flag at tag 2. Neither has a null
    /// state, so a default-constructed request sends id 0 and false.
    /// </summary>
    [global::System.Serializable, pb::ProtoContract(Name=@"UnDispatchedAndDismantleReq")]
    public class UnDispatchedAndDismantleReq : pb::IExtensible
    {
        /// <summary>
        /// The deserializer creates instances through this public parameterless constructor before
        /// it fills properties, so removing it would break reading.
        /// </summary>
        public UnDispatchedAndDismantleReq() {}
        
        private int _id;
        /// <summary>
        /// TwosComplement writes id as a plain varint. Small non-negative values are short (3 takes
        /// one byte), but any negative value takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private bool _isAtOnce;
        /// <summary>
        /// A bool with Default format is written as a varint of 0 or 1. Because IsRequired is true,
        /// false is still written rather than omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isAtOnce", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isAtOnce
        {
            get { return _isAtOnce; }
            set { _isAtOnce = value; }
        }
        /// <summary>
        /// Holds fields read from the wire whose tags match no ProtoMember here, so extra fields
        /// from a peer survive a read-then-write round trip. It starts null and is created when
        /// first needed.
        /// </summary>
        private pb::IExtension extensionObject;

        /// <summary>
        /// Passes the field by ref so the library can create and store the extension object lazily
        /// when createIfMissing is true. With false it may return null if nothing was stored.
        /// </summary>
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// DEF is a separate contract enum, not a member of the message. Its ID value is never
        /// written when an instance of this class is serialized.
        /// </summary>
        [global::ProtoBuf.ProtoContractAttribute(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=3028)]
            ID = 3028
        }
  
    }

    /// <summary>
    /// Declares no fields, so a serialized instance is empty unless its extension object holds
    /// unknown fields kept from an earlier read.
    /// </summary>
    [global::System.Serializable, pb::ProtoContract(Name=@"UnDispatchedAndDismantleResp")]
    public class UnDispatchedAndDismantleResp : pb::IExtensible
    {
        public UnDispatchedAndDismantleResp() {}
        
        private pb::IExtension extensionObject;

        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContractAttribute(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=3029)]
            ID = 3029
        }
  
    }

    /// <summary>
    /// Sends four required ints and bools at tags 1 to 4. The flag is spelled IsAtOnce here but
    /// isAtOnce in UnDispatchedAndDismantleReq; on the binary wire only the tag number matters, not
    /// the Name.
    /// </summary>
    [global::System.Serializable, pb::ProtoContract(Name=@"BuildHouseReq")]
    public class BuildHouseReq : pb::IExtensible
    {
        public BuildHouseReq() {}
        
        private int _build_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"build_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int build_type
        {
            get { return _build_type; }
            set { _build_type = value; }
        }
        private int _build_pos;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"build_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int build_pos
        {
            get { return _build_pos; }
            set { _build_pos = value; }
        }
        private int _people_num;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"people_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int people_num
        {
            get { return _people_num; }
            set { _people_num = value; }
        }
        private bool _IsAtOnce;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"IsAtOnce", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsAtOnce
        {
            get { return _IsAtOnce; }
            set { _IsAtOnce = value; }
        }
        private pb::IExtension extensionObject;

        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContractAttribute(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=2700)]
            ID = 2700
        }
  
    }

    /// <summary>
    /// Both fields are optional messages. DefaultValue(null) lets the serializer skip a null info
    /// or reward, so code reading this response must expect either one to be null.
    /// </summary>
    [global::System.Serializable, pb::ProtoContract(Name=@"BuildHouseResp")]
    public class BuildHouseResp : pb::IExtensible
    {
        public BuildHouseResp() {}
        
        private BuildInfo _info;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BuildInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        private Reward _reward;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Reward reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        private pb::IExtension extensionObject;

        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContractAttribute(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=2701)]
            ID = 2701
        }
  
    }

    /// <summary>
    /// Has no fields and serializes to zero bytes when no extension data is stored.
    /// </summary>
    [global::System.Serializable, pb::ProtoContract(Name=@"AllBuildReq")]
    public class AllBuildReq : pb::IExtensible
    {
        public AllBuildReq() {}
        
        private pb::IExtension extensionObject;

        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContractAttribute(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=2702)]
            ID = 2702
        }
  
    }

    [global::System.Serializable, pb::ProtoContract(Name=@"AllBuildResp")]
    public class AllBuildResp : pb::IExtensible
    {
        public AllBuildResp() {}
        
        /// <summary>
        /// The list is readonly and created with the instance, so build_list is never null.
        /// Deserialization appends decoded entries to it, and senders fill it with Add because
        /// there is no setter.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BuildInfo> _build_list = new global::System.Collections.Generic.List<BuildInfo>();
        /// <summary>
        /// A repeated message field: an empty list writes nothing, and each BuildInfo is written in
        /// list order as its own length-prefixed entry at tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"build_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BuildInfo> build_list
        {
            get { return _build_list; }
        }
  
        private pb::IExtension extensionObject;

        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContractAttribute(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=2703)]
            ID = 2703
        }
  
    }

    /// <summary>
    /// The field order differs from BuildHouseReq. Here IsAtOnce is tag 2 and people_num is tag 3,
    /// while in BuildHouseReq they are tags 4 and 3.
    /// </summary>
    [global::System.Serializable, pb::ProtoContract(Name=@"UpgradeHouseReq")]
    public class UpgradeHouseReq : pb::IExtensible
    {
        public UpgradeHouseReq() {}
        
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private bool _IsAtOnce;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"IsAtOnce", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsAtOnce
        {
            get { return _IsAtOnce; }
            set { _IsAtOnce = value; }
        }
        private int _people_num;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"people_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int people_num
        {
            get { return _people_num; }
            set { _people_num = value; }
        }
        private pb::IExtension extensionObject;

        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContractAttribute(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=2704)]
            ID = 2704
        }
  
    }

    [global::System.Serializable, pb::ProtoContract(Name=@"UpgradeHouseResp")]
    public class UpgradeHouseResp : pb::IExtensible
    {
        public UpgradeHouseResp() {}
        
        private BuildInfo _buildinfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buildinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BuildInfo buildinfo
        {
            get { return _buildinfo; }
            set { _buildinfo = value; }
        }
        private Reward _reward;
        /// <summary>
        /// Uses tag 3, and no field here uses tag 2. A value a peer writes at tag 2 would land in
        /// the extension object and not in this property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Reward reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        private pb::IExtension extensionObject;

        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContractAttribute(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=2705)]
            ID = 2705
        }
  
    }

    /// <summary>
    /// Carries only a required id at tag 1. An unset request therefore sends id 0.
    /// </summary>
    [global::System.Serializable, pb::ProtoContract(Name=@"CancelBuildingReq")]
    public class CancelBuildingReq : pb::IExtensible
    {
        public CancelBuildingReq() {}
        
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private pb::IExtension extensionObject;

        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContractAttribute(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=2706)]
            ID = 2706
        }
  
    }

    /// <summary>
    /// Adds a third optional message, buildresinfo at tag 3, to the BuildInfo and Reward pair. Any
    /// of the three may be null after reading.
    /// </summary>
    [global::System.Serializable, pb::ProtoContract(Name=@"CancelBuildingResp")]
    public class CancelBuildingResp : pb::IExtensible
    {
        public CancelBuildingResp() {}
        
        private BuildInfo _buildinfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buildinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BuildInfo buildinfo
        {
            get { return _buildinfo; }
            set { _buildinfo = value; }
        }
        private Reward _reward;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Reward reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        private BuildResInfo _buildresinfo;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"buildresinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BuildResInfo buildresinfo
        {
            get { return _buildresinfo; }
            set { _buildresinfo = value; }
        }
        private pb::IExtension extensionObject;

        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContractAttribute(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=2707)]
            ID = 2707
        }
  
    }

    /// <summary>
    /// Uses the same tags and formats as UnDispatchedAndDismantleReq (id at tag 1, isAtOnce at tag
    /// 2). For equal values the two serialize to identical bytes, and only their DEF.ID numbers
    /// differ.
    /// </summary>
    [global::System.Serializable, pb::ProtoContract(Name=@"DismantleBuildingReq")]
    public class DismantleBuildingReq : pb::IExtensible
    {
        public DismantleBuildingReq() {}
        
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private bool _isAtOnce;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isAtOnce", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isAtOnce
        {
            get { return _isAtOnce; }
            set { _isAtOnce = value; }
        }
        private pb::IExtension extensionObject;

        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContractAttribute(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=2708)]
            ID = 2708
        }
  
    }

    /// <summary>
    /// Unlike the other responses here, buildinfo is declared required and has no DefaultValue,
    /// while reward stays optional with DefaultValue(null).
    /// </summary>
    [global::System.Serializable, pb::ProtoContract(Name=@"DismantleBuildingResp")]
    public class DismantleBuildingResp : pb::IExtensible
    {
        public DismantleBuildingResp() {}
        
        private BuildInfo _buildinfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"buildinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public BuildInfo buildinfo
        {
            get { return _buildinfo; }
            set { _buildinfo = value; }
        }
        private Reward _reward;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Reward reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        private pb::IExtension extensionObject;

        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContractAttribute(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=2709)]
            ID = 2709
        }
  
    }

}
