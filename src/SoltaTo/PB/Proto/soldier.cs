/*
 * Defines protobuf-net contracts for soldier counts, people assignment to buildings and city
 * totals; each class only holds data, and its ProtoMember tags fix the wire layout. Scalar ints
 * and the enum field are all required varints that are written even when zero. Repeated fields are
 * readonly lists that always exist, start empty and are filled by appending. Nested SoldierInfo,
 * Proportion, AttrKV and Progress messages are written length-prefixed. Each class keeps an
 * extension object for unmatched tags and a nested DEF enum with one ID number, running from 3018
 * to 3027; requests and their responses sit on neighbouring numbers where both exist.
 */
using pb = global::ProtoBuf;
namespace SoltaTo.PB.Proto
{

    /// <summary>
    /// Packs nine required int counts at tags 1 to 9, a repeated SoldierInfo list at tag 10 and a
    /// required Proportion message at tag 11.
    /// </summary>
    [global::System.Serializable, pb::ProtoContract(Name=@"SoldierListResp")]
    public class SoldierListResp : pb::IExtensible
    {
        /// <summary>
        /// Protobuf-net calls this parameterless constructor to create the instance before it reads
        /// the fields into it.
        /// </summary>
        public SoldierListResp() {}
        
        private int _build_id;
        /// <summary>
        /// Each required int is written even when it is 0, as a tag byte followed by a varint. For
        /// example, build_id 5 encodes as 0x08 0x05, and a negative value would need ten bytes
        /// after the tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"build_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int build_id
        {
            get { return _build_id; }
            set { _build_id = value; }
        }
        private int _outUnit;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"outUnit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int outUnit
        {
            get { return _outUnit; }
            set { _outUnit = value; }
        }
        private int _totalUnit;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"totalUnit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int totalUnit
        {
            get { return _totalUnit; }
            set { _totalUnit = value; }
        }
        private int _hospitalNum;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"hospitalNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hospitalNum
        {
            get { return _hospitalNum; }
            set { _hospitalNum = value; }
        }
        private int _totalNum;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"totalNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int totalNum
        {
            get { return _totalNum; }
            set { _totalNum = value; }
        }
        private int _hospitalMaxNum;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"hospitalMaxNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hospitalMaxNum
        {
            get { return _hospitalMaxNum; }
            set { _hospitalMaxNum = value; }
        }
        private int _foodConsumption;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"foodConsumption", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int foodConsumption
        {
            get { return _foodConsumption; }
            set { _foodConsumption = value; }
        }
        private int _trap_max;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"trap_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int trap_max
        {
            get { return _trap_max; }
            set { _trap_max = value; }
        }
        /// <summary>
        /// This count is a separate field from the city_soldiers list below. Nothing here ties it
        /// to the list's Count, so the two can differ after a read.
        /// </summary>
        private int _city_soldiers_num;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"city_soldiers_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int city_soldiers_num
        {
            get { return _city_soldiers_num; }
            set { _city_soldiers_num = value; }
        }
        /// <summary>
        /// The list is readonly and created with the instance, so city_soldiers is never null.
        /// Reading appends to it, so merging into an existing instance adds to the entries already
        /// present.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SoldierInfo> _city_soldiers = new global::System.Collections.Generic.List<SoldierInfo>();
        [global::ProtoBuf.ProtoMember(10, Name=@"city_soldiers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SoldierInfo> city_soldiers
        {
            get { return _city_soldiers; }
        }
  
        private Proportion _pvt_prop;
        /// <summary>
        /// A required nested message with no DefaultValue, unlike the optional messages in the
        /// building responses. Its tag 11 follows the list at tag 10.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"pvt_prop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Proportion pvt_prop
        {
            get { return _pvt_prop; }
            set { _pvt_prop = value; }
        }
        private pb::IExtension extensionObject;

        /// <summary>
        /// Serialization uses the stored extension object to write unknown fields back out. With
        /// createIfMissing false, the call may return null when nothing unknown was read.
        /// </summary>
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContractAttribute(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=3018)]
            ID = 3018
        }
  
    }

    /// <summary>
    /// Carries only a repeated list of building ids.
    /// </summary>
    [global::System.Serializable, pb::ProtoContract(Name=@"PeopleNumReq")]
    public class PeopleNumReq : pb::IExtensible
    {
        public PeopleNumReq() {}
        
        /// <summary>
        /// No packed option is set, so each id is written as its own tag-1 varint. For example, ids
        /// {4, 7} encode as 0x08 0x04 0x08 0x07, and an empty list sends an empty message.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _build_ids = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(1, Name=@"build_ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> build_ids
        {
            get { return _build_ids; }
        }
  
        private pb::IExtension extensionObject;

        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContractAttribute(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=3019)]
            ID = 3019
        }
  
    }

    [global::System.Serializable, pb::ProtoContract(Name=@"PeopleNumResp")]
    public class PeopleNumResp : pb::IExtensible
    {
        public PeopleNumResp() {}
        
        /// <summary>
        /// Each AttrKV entry is written length-prefixed at tag 1. This code does not tie the list's
        /// length to the number of ids in a PeopleNumReq.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AttrKV> _people_infos = new global::System.Collections.Generic.List<AttrKV>();
        [global::ProtoBuf.ProtoMember(1, Name=@"people_infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AttrKV> people_infos
        {
            get { return _people_infos; }
        }
  
        private pb::IExtension extensionObject;

        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContractAttribute(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=3020)]
            ID = 3020
        }
  
    }

    /// <summary>
    /// Pairs a building id at tag 1 with a people count at tag 2, both required, so unset values go
    /// out as 0.
    /// </summary>
    [global::System.Serializable, pb::ProtoContract(Name=@"DispatchedPeopleReq")]
    public class DispatchedPeopleReq : pb::IExtensible
    {
        public DispatchedPeopleReq() {}
        
        private int _build_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"build_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int build_id
        {
            get { return _build_id; }
            set { _build_id = value; }
        }
        private int _people;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"people", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int people
        {
            get { return _people; }
            set { _people = value; }
        }
        private pb::IExtension extensionObject;

        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContractAttribute(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=3021)]
            ID = 3021
        }
  
    }

    /// <summary>
    /// Repeats the request's build_id field at tag 1 and adds two required counts plus a required
    /// Progress message.
    /// </summary>
    [global::System.Serializable, pb::ProtoContract(Name=@"DispatchedPeopleResp")]
    public class DispatchedPeopleResp : pb::IExtensible
    {
        public DispatchedPeopleResp() {}
        
        private int _build_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"build_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int build_id
        {
            get { return _build_id; }
            set { _build_id = value; }
        }
        private int _cur_people;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cur_people", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cur_people
        {
            get { return _cur_people; }
            set { _cur_people = value; }
        }
        private int _cur_resource_num;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"cur_resource_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cur_resource_num
        {
            get { return _cur_resource_num; }
            set { _cur_resource_num = value; }
        }
        /// <summary>
        /// next_active_time is typed Progress, a nested message and not an int. It is written
        /// length-prefixed and is declared required with no DefaultValue.
        /// </summary>
        private Progress _next_active_time;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"next_active_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Progress next_active_time
        {
            get { return _next_active_time; }
            set { _next_active_time = value; }
        }
        private pb::IExtension extensionObject;

        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContractAttribute(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=3022)]
            ID = 3022
        }
  
    }

    /// <summary>
    /// Carries only the dispatch_type choice, which is required.
    /// </summary>
    [global::System.Serializable, pb::ProtoContract(Name=@"DispatchedAllPeopleReq")]
    public class DispatchedAllPeopleReq : pb::IExtensible
    {
        public DispatchedAllPeopleReq() {}
        
        /// <summary>
        /// The enum field is written as the varint of its numeric value. Because it is required,
        /// AVERAGE (0) is still sent rather than omitted.
        /// </summary>
        private DispatchedAllPeopleReq.DISPATCH_TYPE _dispatch_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"dispatch_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public DispatchedAllPeopleReq.DISPATCH_TYPE dispatch_type
        {
            get { return _dispatch_type; }
            set { _dispatch_type = value; }
        }
        private pb::IExtension extensionObject;

        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContractAttribute(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=3023)]
            ID = 3023
        }
    
        /// <summary>
        /// The ProtoEnum values fix the numbers on the wire. Renaming AVERAGE or CONFIG leaves the
        /// bytes unchanged, while changing 0 or 1 changes what peers read.
        /// </summary>
        [global::ProtoBuf.ProtoContractAttribute(Name = @"DISPATCH_TYPE")]
        public enum DISPATCH_TYPE
        {
                
            [global::ProtoBuf.ProtoEnum(Name=@"AVERAGE", Value=0)]
            AVERAGE = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"CONFIG", Value=1)]
            CONFIG = 1
        }
  
    }

    /// <summary>
    /// Shares the layout of ClearPeopleResp, a single required int category at tag 1. For the same
    /// category both bodies encode identically, and only their DEF.ID numbers differ.
    /// </summary>
    [global::System.Serializable, pb::ProtoContract(Name=@"ClearPeopleReq")]
    public class ClearPeopleReq : pb::IExtensible
    {
        public ClearPeopleReq() {}
        
        private int _category;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"category", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int category
        {
            get { return _category; }
            set { _category = value; }
        }
        private pb::IExtension extensionObject;

        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContractAttribute(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=3024)]
            ID = 3024
        }
  
    }

    /// <summary>
    /// Mirrors the request field for field. A category of 2 encodes as 0x08 0x02 in either message.
    /// </summary>
    [global::System.Serializable, pb::ProtoContract(Name=@"ClearPeopleResp")]
    public class ClearPeopleResp : pb::IExtensible
    {
        public ClearPeopleResp() {}
        
        private int _category;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"category", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int category
        {
            get { return _category; }
            set { _category = value; }
        }
        private pb::IExtension extensionObject;

        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContractAttribute(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=3025)]
            ID = 3025
        }
  
    }

    /// <summary>
    /// Has no fields and serializes to zero bytes when no extension data is stored.
    /// </summary>
    [global::System.Serializable, pb::ProtoContract(Name=@"CityTotalInfoReq")]
    public class CityTotalInfoReq : pb::IExtensible
    {
        public CityTotalInfoReq() {}
        
        private pb::IExtension extensionObject;

        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContractAttribute(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=3026)]
            ID = 3026
        }
  
    }

    [global::System.Serializable, pb::ProtoContract(Name=@"CityTotalInfoResp")]
    public class CityTotalInfoResp : pb::IExtensible
    {
        public CityTotalInfoResp() {}
        
        /// <summary>
        /// An AttrKV list at tag 1 that may be empty and then sends nothing. The four counts after
        /// it are required and always written.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AttrKV> _produce_speed = new global::System.Collections.Generic.List<AttrKV>();
        [global::ProtoBuf.ProtoMember(1, Name=@"produce_speed", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AttrKV> produce_speed
        {
            get { return _produce_speed; }
        }
  
        /// <summary>
        /// Tags 2 to 5 are required TwosComplement ints, so each costs at least two bytes on the
        /// wire, even at 0.
        /// </summary>
        private int _soldier_total_num;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"soldier_total_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int soldier_total_num
        {
            get { return _soldier_total_num; }
            set { _soldier_total_num = value; }
        }
        private int _city_soldier_num;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"city_soldier_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int city_soldier_num
        {
            get { return _city_soldier_num; }
            set { _city_soldier_num = value; }
        }
        private int _trap_num;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"trap_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int trap_num
        {
            get { return _trap_num; }
            set { _trap_num = value; }
        }
        private int _hospital_num;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"hospital_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hospital_num
        {
            get { return _hospital_num; }
            set { _hospital_num = value; }
        }
        private pb::IExtension extensionObject;

        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContractAttribute(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=3027)]
            ID = 3027
        }
  
    }

}
