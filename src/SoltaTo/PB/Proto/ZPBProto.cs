/*
 * Declares protobuf-net data contracts. Each class maps its properties to numbered protobuf
 * fields, so ProtoBuf serialization can write and read it. Each class also keeps fields it does
 * not recognise in a lazily created extension object. Most classes carry a nested DEF enum with a
 * single ID constant; every ID differs from the others here, and each Req/Resp pair uses
 * consecutive values. UnionPrivilegesInfo, UnionAttrKV and UnionNoticePack have no DEF and appear
 * here only as field types inside other messages. The classes hold data and no logic, so no call
 * order is needed beyond setting properties before serializing.
 */
namespace SoltaTo.PB.Proto {
    /// <summary>
    /// Carries two required ints and a required bool. The Name in ProtoContract is the schema name
    /// used for this message, not something written on the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConditionModifyReq")]
    public class ConditionModifyReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net creates instances through this public parameterless constructor before
        /// filling in decoded fields. Giving the class only constructors with parameters would stop
        /// deserialization from creating it.
        /// </summary>
        public ConditionModifyReq() {}
        
        /// <summary>
        /// Starts at 0. Because the member is required, a message whose city_level was never set
        /// still sends an explicit 0.
        /// </summary>
        private int _city_level;
        /// <summary>
        /// Tag 1 is the field's wire identity. Renaming the property is harmless, but changing the
        /// number breaks every peer. TwosComplement writes a plain varint, so -1 costs ten bytes
        /// where a small positive value such as 5 costs one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int city_level
        {
            get { return _city_level; }
            set { _city_level = value; }
        }
        private int _power;
        /// <summary>
        /// Tag 2 uses the same plain-varint encoding as city_level, so power is limited to the
        /// signed 32-bit range.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int power
        {
            get { return _power; }
            set { _power = value; }
        }
        /// <summary>
        /// Defaults to false.
        /// </summary>
        private bool _check_apply;
        /// <summary>
        /// A bool is written as a varint 0 or 1. IsRequired makes protobuf-net emit false as well,
        /// rather than dropping the field as a default value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"check_apply", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool check_apply
        {
            get { return _check_apply; }
            set { _check_apply = value; }
        }
        /// <summary>
        /// Stays null until GetExtensionObject is called with createIfMissing true. Once created,
        /// it holds fields whose tags this class does not declare, so they survive a read followed
        /// by a write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The nested DEF enum is a contract of its own. Its constant is not a member of the
        /// message, so it adds no bytes when the message is serialized.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"DEF")]
          public enum DEF
            {
                    
            /// <summary>
            /// 1443 pairs with 1444 on ConditionModifyResp. Every DEF ID in this namespace is a
            /// different number.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1443)]
            ID = 1443
                  }
    
        /// <summary>
        /// Explicit IExtensible implementation that passes extensionObject by ref to
        /// Extensible.GetExtensionObject. When createIfMissing is true, that call stores new
        /// extension storage into the field. When it is false, it returns the field as it stands,
        /// which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Declares no fields, so a serialized instance contains only whatever extension data it
    /// carries, and is empty otherwise.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConditionModifyResp")]
    public class ConditionModifyResp : global::ProtoBuf.IExtensible
    {
        public ConditionModifyResp() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"DEF")]
          public enum DEF
            {
                    
            /// <summary>
            /// One more than the request's 1443, the same pattern as every Req/Resp pair in this
            /// file.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1444)]
            ID = 1444
                  }
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Wraps a single UnionAttrKV as its only field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionAttrModifyReq")]
    public class UnionAttrModifyReq : global::ProtoBuf.IExtensible
    {
        public UnionAttrModifyReq() {}
        
        /// <summary>
        /// Holds a reference to a UnionAttrKV instance; it starts null until assigned.
        /// </summary>
        private UnionAttrKV _pair;
        /// <summary>
        /// A nested message with Default format is written as a length-prefixed sub-message under
        /// tag 1, containing the UnionAttrKV's own tags 1 and 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pair", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public UnionAttrKV pair
        {
            get { return _pair; }
            set { _pair = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"DEF")]
          public enum DEF
            {
                    
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1445)]
            ID = 1445
                  }
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has the same shape as UnionAttrModifyReq, a single required UnionAttrKV under tag 1. The two
    /// classes differ only in their DEF ID.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionAttrModifyResp")]
    public class UnionAttrModifyResp : global::ProtoBuf.IExtensible
    {
        public UnionAttrModifyResp() {}
        
        private UnionAttrKV _pair;
        /// <summary>
        /// Encoded exactly as in the request, so one UnionAttrKV value can be assigned to either
        /// class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pair", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public UnionAttrKV pair
        {
            get { return _pair; }
            set { _pair = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"DEF")]
          public enum DEF
            {
                    
            /// <summary>
            /// 1446 is the request's 1445 plus one.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1446)]
            ID = 1446
                  }
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries a single UnionInfo. It has no Resp partner among the shown classes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionInfoChangePush")]
    public class UnionInfoChangePush : global::ProtoBuf.IExtensible
    {
        public UnionInfoChangePush() {}
        
        private UnionInfo _info;
        /// <summary>
        /// UnionInfo travels as a length-prefixed sub-message under tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public UnionInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"DEF")]
          public enum DEF
            {
                    
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1447)]
            ID = 1447
                  }
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries two required ints.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ModifyPlayerNormalGradeReq")]
    public class ModifyPlayerNormalGradeReq : global::ProtoBuf.IExtensible
    {
        public ModifyPlayerNormalGradeReq() {}
        
        private int _player_id;
        /// <summary>
        /// Tag 1, plain varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        private int _normal_grade;
        /// <summary>
        /// Tag 2, plain varint; an unset normal_grade is sent as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"normal_grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int normal_grade
        {
            get { return _normal_grade; }
            set { _normal_grade = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"DEF")]
          public enum DEF
            {
                    
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1448)]
            ID = 1448
                  }
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Declares no fields; a serialized instance holds only any extension data it carries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ModifyPlayerNormalGradeResp")]
    public class ModifyPlayerNormalGradeResp : global::ProtoBuf.IExtensible
    {
        public ModifyPlayerNormalGradeResp() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"DEF")]
          public enum DEF
            {
                    
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1449)]
            ID = 1449
                  }
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries only a repeated list of AttrKVString entries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ModifyNormalGradeNameReq")]
    public class ModifyNormalGradeNameReq : global::ProtoBuf.IExtensible
    {
        public ModifyNormalGradeNameReq() {}
        
        /// <summary>
        /// The readonly list is created with the object and is never null. Callers fill it with Add
        /// rather than assigning a new list. protobuf-net appends decoded items into this same
        /// instance, so merging data into an object that already holds entries adds to them instead
        /// of replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AttrKVString> _kvstring_lst = new global::System.Collections.Generic.List<AttrKVString>();
        /// <summary>
        /// The field has no IsRequired flag. An empty list writes nothing, and three entries
        /// produce three separate tag-1 sub-messages, one per element.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"kvstring_lst", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AttrKVString> kvstring_lst
        {
            get { return _kvstring_lst; }
        }
    
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"DEF")]
          public enum DEF
            {
                    
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1450)]
            ID = 1450
                  }
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Declares no fields; the body is empty apart from any extension data.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ModifyNormalGradeNameResp")]
    public class ModifyNormalGradeNameResp : global::ProtoBuf.IExtensible
    {
        public ModifyNormalGradeNameResp() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"DEF")]
          public enum DEF
            {
                    
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1451)]
            ID = 1451
                  }
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has the same list shape and tag as ModifyNormalGradeNameReq, but a different DEF ID. It has
    /// no Resp partner here.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionNormalGradePush")]
    public class UnionNormalGradePush : global::ProtoBuf.IExtensible
    {
        public UnionNormalGradePush() {}
        
        /// <summary>
        /// The list is readonly and non-null; decoding appends into it. Each AttrKVString is
        /// written as its own tag-1 sub-message.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AttrKVString> _kvstring_lst = new global::System.Collections.Generic.List<AttrKVString>();
        [global::ProtoBuf.ProtoMember(1, Name=@"kvstring_lst", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AttrKVString> kvstring_lst
        {
            get { return _kvstring_lst; }
        }
    
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"DEF")]
          public enum DEF
            {
                    
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1452)]
            ID = 1452
                  }
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries only a page number.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HistoryNoticeReq")]
    public class HistoryNoticeReq : global::ProtoBuf.IExtensible
    {
        public HistoryNoticeReq() {}
        
        private int _page;
        /// <summary>
        /// Required, so page 0 is written explicitly. Negative values are accepted by the type and
        /// cost ten bytes each.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int page
        {
            get { return _page; }
            set { _page = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"DEF")]
          public enum DEF
            {
                    
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1453)]
            ID = 1453
                  }
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Returns a page number together with a list of UnionNoticePack entries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HistoryNoticeResp")]
    public class HistoryNoticeResp : global::ProtoBuf.IExtensible
    {
        public HistoryNoticeResp() {}
        
        private int _page;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int page
        {
            get { return _page; }
            set { _page = value; }
        }
        /// <summary>
        /// The readonly list is never null. A response with no entries writes no tag-2 bytes at
        /// all, and reads back as an empty list rather than null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<UnionNoticePack> _packs = new global::System.Collections.Generic.List<UnionNoticePack>();
        [global::ProtoBuf.ProtoMember(2, Name=@"packs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<UnionNoticePack> packs
        {
            get { return _packs; }
        }
    
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"DEF")]
          public enum DEF
            {
                    
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1454)]
            ID = 1454
                  }
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries a single required union_id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionInformationReq")]
    public class UnionInformationReq : global::ProtoBuf.IExtensible
    {
        public UnionInformationReq() {}
        
        private int _union_id;
        /// <summary>
        /// A plain varint under tag 1, so union_id is a signed 32-bit value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int union_id
        {
            get { return _union_id; }
            set { _union_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"DEF")]
          public enum DEF
            {
                    
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1455)]
            ID = 1455
                  }
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Wraps one UnionInformation sub-message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionInformationResp")]
    public class UnionInformationResp : global::ProtoBuf.IExtensible
    {
        public UnionInformationResp() {}
        
        private UnionInformation _information;
        /// <summary>
        /// Required nested message under tag 1, written length-prefixed.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"information", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public UnionInformation information
        {
            get { return _information; }
            set { _information = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"DEF")]
          public enum DEF
            {
                    
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1456)]
            ID = 1456
                  }
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries a list of UnionPrivilegesInfo entries. It has no Resp partner here.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PushUnionPrivilegesList")]
    public class PushUnionPrivilegesList : global::ProtoBuf.IExtensible
    {
        public PushUnionPrivilegesList() {}
        
        /// <summary>
        /// The readonly list is never null. Each UnionPrivilegesInfo is written as its own tag-1
        /// sub-message, carrying its grade and member list inside.
        /// </summary>
        private readonly global::System.Collections.Generic.List<UnionPrivilegesInfo> _privileges_list = new global::System.Collections.Generic.List<UnionPrivilegesInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"privileges_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<UnionPrivilegesInfo> privileges_list
        {
            get { return _privileges_list; }
        }
    
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"DEF")]
          public enum DEF
            {
                    
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1457)]
            ID = 1457
                  }
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries three required ints: player_id, old_grade and new_grade. It has no Resp partner
    /// here.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PushUnionPrivilegesChange")]
    public class PushUnionPrivilegesChange : global::ProtoBuf.IExtensible
    {
        public PushUnionPrivilegesChange() {}
        
        private int _player_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        private int _old_grade;
        /// <summary>
        /// Tag 2. Because it is required, an old_grade of 0 is still written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"old_grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int old_grade
        {
            get { return _old_grade; }
            set { _old_grade = value; }
        }
        private int _new_grade;
        /// <summary>
        /// Tag 3, plain varint like the other two ints in this message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"new_grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int new_grade
        {
            get { return _new_grade; }
            set { _new_grade = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"DEF")]
          public enum DEF
            {
                    
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1458)]
            ID = 1458
                  }
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has no DEF enum. In this file it appears only as an element of
    /// PushUnionPrivilegesList.privileges_list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionPrivilegesInfo")]
    public class UnionPrivilegesInfo : global::ProtoBuf.IExtensible
    {
        public UnionPrivilegesInfo() {}
        
        private int _grade;
        /// <summary>
        /// Required tag-1 int; it is always written, even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int grade
        {
            get { return _grade; }
            set { _grade = value; }
        }
        /// <summary>
        /// The readonly list of ints starts empty. Decoding appends into it, so callers read it in
        /// place.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _member_list = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// The field is not marked packed, so each int is written with its own tag-2 key. For
        /// example, three ids produce three key-plus-varint pairs, and an empty list adds no bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"member_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> member_list
        {
            get { return _member_list; }
        }
    
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has no DEF enum. It is used as the pair field of UnionAttrModifyReq and UnionAttrModifyResp.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionAttrKV")]
    public class UnionAttrKV : global::ProtoBuf.IExtensible
    {
        public UnionAttrKV() {}
        
        private UnionAttrType _type;
        /// <summary>
        /// The enum is written as its underlying integer, a plain varint under tag 1. Changing the
        /// numeric values of UnionAttrType therefore changes the meaning of stored or sent data.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public UnionAttrType type
        {
            get { return _type; }
            set { _type = value; }
        }
        private string _value;
        /// <summary>
        /// A string with Default format is written as length-prefixed UTF-8 under tag 2. The value
        /// is held as text whatever the type field says.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string value
        {
            get { return _value; }
            set { _value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has no DEF enum and is used only as the element type of HistoryNoticeResp.packs. It carries
    /// a required int at tag 1, a string list at tag 2 and a required int at tag 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionNoticePack")]
    public class UnionNoticePack : global::ProtoBuf.IExtensible
    {
        public UnionNoticePack() {}
        
        private int _time;
        /// <summary>
        /// The time value is written as a plain varint, so it must fit a signed 32-bit int.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        /// <summary>
        /// The readonly list starts empty and decoding appends into it. Each string is written as
        /// its own length-prefixed tag-2 entry, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _strs = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(2, Name=@"strs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> strs
        {
            get { return _strs; }
        }
    
        private int _type;
        /// <summary>
        /// Tag 3 follows the list at tag 2. The wire identity is the number, not the order of
        /// declaration.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Declares no fields; a serialized instance holds only any extension data. The request's DEF
    /// ID is 3801.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionShopItemListReq")]
    public class UnionShopItemListReq : global::ProtoBuf.IExtensible
    {
        public UnionShopItemListReq() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"DEF")]
          public enum DEF
            {
                    
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=3801)]
            ID = 3801
                  }
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Returns a list of ItemsField entries and two required ints. The same three tags are used by
    /// SellOutResp.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionShopItemListResp")]
    public class UnionShopItemListResp : global::ProtoBuf.IExtensible
    {
        public UnionShopItemListResp() {}
        
        /// <summary>
        /// The readonly list is never null. Each ItemsField is written as its own tag-1
        /// sub-message.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ItemsField> _iteminfo = new global::System.Collections.Generic.List<ItemsField>();
        [global::ProtoBuf.ProtoMember(1, Name=@"iteminfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ItemsField> iteminfo
        {
            get { return _iteminfo; }
        }
    
        private int _self_score;
        /// <summary>
        /// Tag 2, written even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"self_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int self_score
        {
            get { return _self_score; }
            set { _self_score = value; }
        }
        private int _union_score;
        /// <summary>
        /// Tag 3, written even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"union_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int union_score
        {
            get { return _union_score; }
            set { _union_score = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"DEF")]
          public enum DEF
            {
                    
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=3802)]
            ID = 3802
                  }
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries one required ItemsField sub-message, unlike the response, which carries a list of
    /// them.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SellOutReq")]
    public class SellOutReq : global::ProtoBuf.IExtensible
    {
        public SellOutReq() {}
        
        private ItemsField _iteminfo;
        /// <summary>
        /// A single nested message under tag 1, written length-prefixed.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"iteminfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ItemsField iteminfo
        {
            get { return _iteminfo; }
            set { _iteminfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"DEF")]
          public enum DEF
            {
                    
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=3803)]
            ID = 3803
                  }
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has the same fields and tags as UnionShopItemListResp: a list at 1 and two required ints at
    /// 2 and 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SellOutResp")]
    public class SellOutResp : global::ProtoBuf.IExtensible
    {
        public SellOutResp() {}
        
        /// <summary>
        /// The readonly list starts empty and decoding appends into it. Each ItemsField is written
        /// as a separate tag-1 sub-message.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ItemsField> _iteminfo = new global::System.Collections.Generic.List<ItemsField>();
        [global::ProtoBuf.ProtoMember(1, Name=@"iteminfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ItemsField> iteminfo
        {
            get { return _iteminfo; }
        }
    
        private int _self_score;
        /// <summary>
        /// Tag 2, plain varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"self_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int self_score
        {
            get { return _self_score; }
            set { _self_score = value; }
        }
        private int _union_score;
        /// <summary>
        /// Tag 3, plain varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"union_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int union_score
        {
            get { return _union_score; }
            set { _union_score = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"DEF")]
          public enum DEF
            {
                    
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=3804)]
            ID = 3804
                  }
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has the same single ItemsField field at tag 1 as SellOutReq. Only the DEF ID differs.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyInReq")]
    public class BuyInReq : global::ProtoBuf.IExtensible
    {
        public BuyInReq() {}
        
        private ItemsField _iteminfo;
        /// <summary>
        /// A length-prefixed sub-message under tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"iteminfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ItemsField iteminfo
        {
            get { return _iteminfo; }
            set { _iteminfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"DEF")]
          public enum DEF
            {
                    
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=3805)]
            ID = 3805
                  }
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Returns only union_score, at tag 1 rather than the tag 3 used by the shop and sell
    /// responses.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyInResp")]
    public class BuyInResp : global::ProtoBuf.IExtensible
    {
        public BuyInResp() {}
        
        private int _union_score;
        /// <summary>
        /// Required tag-1 int, written even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"union_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int union_score
        {
            get { return _union_score; }
            set { _union_score = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"DEF")]
          public enum DEF
            {
                    
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=3806)]
            ID = 3806
                  }
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Declares no fields; only any extension data is written. Its DEF ID is 3901.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionTechLevelInfoReq")]
    public class UnionTechLevelInfoReq : global::ProtoBuf.IExtensible
    {
        public UnionTechLevelInfoReq() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"DEF")]
          public enum DEF
            {
                    
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=3901)]
            ID = 3901
                  }
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Returns a list of UnionTechInfo entries, two int times, a bool, a required score and one
    /// optional int.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionTechLevelInfoResp")]
    public class UnionTechLevelInfoResp : global::ProtoBuf.IExtensible
    {
        public UnionTechLevelInfoResp() {}
        
        /// <summary>
        /// The readonly list is never null. Each UnionTechInfo is written as its own tag-1
        /// sub-message.
        /// </summary>
        private readonly global::System.Collections.Generic.List<UnionTechInfo> _infos = new global::System.Collections.Generic.List<UnionTechInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<UnionTechInfo> infos
        {
            get { return _infos; }
        }
    
        private int _donate_begin_time;
        /// <summary>
        /// Tag 2, held in a signed 32-bit int, so it cannot carry values above 2147483647.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"donate_begin_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int donate_begin_time
        {
            get { return _donate_begin_time; }
            set { _donate_begin_time = value; }
        }
        private int _donate_end_time;
        /// <summary>
        /// Tag 3, with the same int range as donate_begin_time.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"donate_end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int donate_end_time
        {
            get { return _donate_end_time; }
            set { _donate_end_time = value; }
        }
        private bool _can_donate;
        /// <summary>
        /// A required bool under tag 4; false is written explicitly as varint 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"can_donate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool can_donate
        {
            get { return _can_donate; }
            set { _can_donate = value; }
        }
        private int _self_score;
        /// <summary>
        /// Tag 5, always written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"self_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int self_score
        {
            get { return _self_score; }
            set { _self_score = value; }
        }
        /// <summary>
        /// The field initializer and the DefaultValue attribute both use 0. If they differed, a
        /// value equal to the attribute would be skipped on write yet decode to the initializer.
        /// </summary>
        private int _recommend_id = default(int);
        /// <summary>
        /// This is the only scalar member in the file marked IsRequired = false. protobuf-net omits
        /// it when it equals the DefaultValue, so recommend_id 0 writes no tag-6 bytes while 5
        /// writes a key and one varint. A reader cannot tell an explicit 0 from an absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"recommend_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int recommend_id
        {
            get { return _recommend_id; }
            set { _recommend_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"DEF")]
          public enum DEF
            {
                    
            /// <summary>
            /// 3902 is the request's 3901 plus one, following the Req/Resp pattern used throughout
            /// this file.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=3902)]
            ID = 3902
                  }
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
               => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
