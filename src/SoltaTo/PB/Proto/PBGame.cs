#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace SoltaTo.PB.Proto
{

    /// <summary>
    /// ActiveEquipsReq has no fields, so its encoded body is empty unless extension data was
    /// attached; its DEF ID alone tells the receiver what is asked.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ActiveEquipsReq")]
    [global::System.Serializable]
    public class ActiveEquipsReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts null; protobuf-net creates it through GetExtensionObject only when unknown fields
        /// arrive or a caller passes createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so the store is reachable only through an IExtensible
        /// reference; with createIfMissing false it returns the current store, which may still be
        /// null.
        /// </summary>
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        /// <summary>
        /// DEF holds nothing but the message ID; 4301 pairs with 4302 on ActiveEquipsResp.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            /// <summary>
            /// protobuf-net uses the attribute's Value on the wire, so it and the C# constant must
            /// change together or code and wire disagree on the ID.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 4301)]
            ID = 4301,
        }

    }

    [global::ProtoBuf.ProtoContract(Name = @"ActiveEquipsResp")]
    [global::System.Serializable]
    public class ActiveEquipsResp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Created with the object and never replaced; protobuf-net adds decoded elements into it,
        /// so deserializing into an instance that already holds items appends rather than
        /// overwrites.
        /// </summary>
        private readonly global::System.Collections.Generic.List<EquipInfo> _equips = new global::System.Collections.Generic.List<EquipInfo>();
        /// <summary>
        /// Repeated field 1 without IsRequired: an empty list writes nothing, and a message with no
        /// equips decodes to an empty list, never null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EquipInfo> equips
        {
            get { return _equips; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            /// <summary>
            /// 4302 answers ActiveEquipsReq's 4301.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 4302)]
            ID = 4302,
        }

    }

    /// <summary>
    /// Also fieldless; apart from its ID, 4303, its encoding is the same as ActiveEquipsReq's.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EquipListReq")]
    [global::System.Serializable]
    public class EquipListReq : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 4303)]
            ID = 4303,
        }

    }

    [global::ProtoBuf.ProtoContract(Name = @"EquipListResp")]
    [global::System.Serializable]
    public class EquipListResp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// No setter exists, so callers fill equips with Add or AddRange; assigning a new list is
        /// not possible.
        /// </summary>
        private readonly global::System.Collections.Generic.List<EquipInfo> _equips = new global::System.Collections.Generic.List<EquipInfo>();
        /// <summary>
        /// Same field number and element type as ActiveEquipsResp.equips, so the two replies decode
        /// identically and only their IDs tell them apart.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EquipInfo> equips
        {
            get { return _equips; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 4304)]
            ID = 4304,
        }

    }

    /// <summary>
    /// Sends one EquipInfo; the reply, EquipWearResp, returns an EquipInfo under a different field
    /// name.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EquipWearReq")]
    [global::System.Serializable]
    public class EquipWearReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// No initializer, so a fresh EquipWearReq holds null until info is set.
        /// </summary>
        private global::SoltaTo.PB.Proto.EquipInfo _info;

        /// <summary>
        /// IsRequired makes protobuf-net always write this field; it is embedded as a
        /// length-delimited sub-message under field number 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::SoltaTo.PB.Proto.EquipInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 4305)]
            ID = 4305,
        }

    }

    [global::ProtoBuf.ProtoContract(Name = @"EquipWearResp")]
    [global::System.Serializable]
    public class EquipWearResp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null on a newly built EquipWearResp until a caller or deserialization fills it.
        /// </summary>
        private global::SoltaTo.PB.Proto.EquipInfo _active_equip;

        /// <summary>
        /// Only field number 1 goes on the wire, so renaming the C# property leaves the bytes
        /// unchanged, while changing the number breaks decoding on the other side.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"active_equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::SoltaTo.PB.Proto.EquipInfo active_equip
        {
            get { return _active_equip; }
            set { _active_equip = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 4306)]
            ID = 4306,
        }

    }

    /// <summary>
    /// Same single-EquipInfo layout as EquipWearReq; only the ID, 4307 against 4305, separates the
    /// two.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EquipTakeOffReq")]
    [global::System.Serializable]
    public class EquipTakeOffReq : global::ProtoBuf.IExtensible
    {
        private global::SoltaTo.PB.Proto.EquipInfo _info;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::SoltaTo.PB.Proto.EquipInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 4307)]
            ID = 4307,
        }

    }

    /// <summary>
    /// Fieldless, so a reply to 4307 carries nothing but its own ID, 4308.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EquipTakeOffResp")]
    [global::System.Serializable]
    public class EquipTakeOffResp : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 4308)]
            ID = 4308,
        }

    }

    /// <summary>
    /// The only message here that mixes a scalar, a repeated field and a boolean; ID 4309, answered
    /// by the empty EquipMakeResp at 4310.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EquipMakeReq")]
    [global::System.Serializable]
    public class EquipMakeReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Declared above dst_cfg_id but mapped to field 2; declaration order has no effect because
        /// protobuf-net writes members in field-number order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<EquipInfo> _equips = new global::System.Collections.Generic.List<EquipInfo>();

        private int _dst_cfg_id;
        /// <summary>
        /// TwosComplement is a plain varint: values 0 to 127 take one byte, while a negative value
        /// such as -1 is sign-extended to 64 bits and takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"dst_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dst_cfg_id
        {
            get { return _dst_cfg_id; }
            set { _dst_cfg_id = value; }
        }

        /// <summary>
        /// Repeated EquipInfo under field 2; like the other lists it has only a getter and starts
        /// empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EquipInfo> equips
        {
            get { return _equips; }
        }

        private bool _at_once;
        /// <summary>
        /// Required, so false is still written as field 3 with value 0 instead of being omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"at_once", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool at_once
        {
            get { return _at_once; }
            set { _at_once = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 4309)]
            ID = 4309,
        }

    }

    /// <summary>
    /// Empty reply; a receiver gets only ID 4310 back for an EquipMakeReq.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EquipMakeResp")]
    [global::System.Serializable]
    public class EquipMakeResp : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 4310)]
            ID = 4310,
        }

    }

    /// <summary>
    /// Takes a single EquipInfo instead of the list and flag that EquipMakeReq carries; ID 4311,
    /// answered by the empty 4312.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EquipMakeAtOnceReq")]
    [global::System.Serializable]
    public class EquipMakeAtOnceReq : global::ProtoBuf.IExtensible
    {
        private global::SoltaTo.PB.Proto.EquipInfo _equip;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::SoltaTo.PB.Proto.EquipInfo equip
        {
            get { return _equip; }
            set { _equip = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 4311)]
            ID = 4311,
        }

    }

    [global::ProtoBuf.ProtoContract(Name = @"EquipMakeAtOnceResp")]
    [global::System.Serializable]
    public class EquipMakeAtOnceResp : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 4312)]
            ID = 4312,
        }

    }

    /// <summary>
    /// Pairs one EquipInfo with one ItemsField; both must be set before sending.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ItemSpeedMakeEquipReq")]
    [global::System.Serializable]
    public class ItemSpeedMakeEquipReq : global::ProtoBuf.IExtensible
    {
        private global::SoltaTo.PB.Proto.EquipInfo _equip;
        /// <summary>
        /// Null until set, like _equip above; neither field has an initializer.
        /// </summary>
        private global::SoltaTo.PB.Proto.ItemsField _item_info;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::SoltaTo.PB.Proto.EquipInfo equip
        {
            get { return _equip; }
            set { _equip = value; }
        }

        /// <summary>
        /// A single embedded ItemsField here, whereas BuyPayGiftResp carries ItemsField as a
        /// repeated list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"item_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::SoltaTo.PB.Proto.ItemsField item_info
        {
            get { return _item_info; }
            set { _item_info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 4313)]
            ID = 4313,
        }

    }

    [global::ProtoBuf.ProtoContract(Name = @"ItemSpeedMakeEquipResp")]
    [global::System.Serializable]
    public class ItemSpeedMakeEquipResp : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 4314)]
            ID = 4314,
        }

    }

    /// <summary>
    /// Same one-field layout as EquipMakeAtOnceReq; the ID 4315 is the only difference on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CollectEquipReq")]
    [global::System.Serializable]
    public class CollectEquipReq : global::ProtoBuf.IExtensible
    {
        private global::SoltaTo.PB.Proto.EquipInfo _equip;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::SoltaTo.PB.Proto.EquipInfo equip
        {
            get { return _equip; }
            set { _equip = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 4315)]
            ID = 4315,
        }

    }

    /// <summary>
    /// Fieldless reply with ID 4316, the last request and reply pair in the equipment range.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CollectEquipResp")]
    [global::System.Serializable]
    public class CollectEquipResp : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 4316)]
            ID = 4316,
        }

    }

    /// <summary>
    /// Has no paired request in this set; its ID 4317 comes after the last equipment pair.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MakeEquipChangePush")]
    [global::System.Serializable]
    public class MakeEquipChangePush : global::ProtoBuf.IExtensible
    {
        private global::SoltaTo.PB.Proto.EquipInfo _equip;
        /// <summary>
        /// The only field initialized explicitly to null; with the DefaultValue(null) below, this
        /// marks progress as optional and absent by default.
        /// </summary>
        private global::SoltaTo.PB.Proto.Progress _progress = null;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::SoltaTo.PB.Proto.EquipInfo equip
        {
            get { return _equip; }
            set { _equip = value; }
        }

        private int _state;
        /// <summary>
        /// Plain int with TwosComplement; as a required field, 0 is still written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// Optional field 3: a null progress writes nothing, and a decoded message without field 3
        /// leaves it null, so readers must check it before use.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"progress", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public global::SoltaTo.PB.Proto.Progress progress
        {
            get { return _progress; }
            set { _progress = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 4317)]
            ID = 4317,
        }

    }

    /// <summary>
    /// Starts the gift range at 3300; the body is empty.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PayGiftListReq")]
    [global::System.Serializable]
    public class PayGiftListReq : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3300)]
            ID = 3300,
        }

    }

    [global::ProtoBuf.ProtoContract(Name = @"PayGiftListResp")]
    [global::System.Serializable]
    public class PayGiftListResp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Read-only list of GiftItem records; protobuf-net appends each decoded element to it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GiftItem> _gift_items = new global::System.Collections.Generic.List<GiftItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"gift_items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GiftItem> gift_items
        {
            get { return _gift_items; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3301)]
            ID = 3301,
        }

    }

    [global::ProtoBuf.ProtoContract(Name = @"BuyPayGiftReq")]
    [global::System.Serializable]
    public class BuyPayGiftReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The only member; as required, an id of 0 is still sent as field 1.
        /// </summary>
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3302)]
            ID = 3302,
        }

    }

    [global::ProtoBuf.ProtoContract(Name = @"BuyPayGiftResp")]
    [global::System.Serializable]
    public class BuyPayGiftResp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A repeated ItemsField, empty rather than null when the reply lists nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ItemsField> _items = new global::System.Collections.Generic.List<ItemsField>();
        [global::ProtoBuf.ProtoMember(1, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ItemsField> items
        {
            get { return _items; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3303)]
            ID = 3303,
        }

    }

    /// <summary>
    /// Has no DEF enum, so it has no ID of its own; here it appears only as the element type of
    /// PayGiftListResp.gift_items.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"GiftItem")]
    [global::System.Serializable]
    public class GiftItem : global::ProtoBuf.IExtensible
    {
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// open_time, end_time and pay_times are all required 32-bit ints, so zeros are written;
        /// their units are not set by anything here.
        /// </summary>
        private int _open_time;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"open_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int open_time
        {
            get { return _open_time; }
            set { _open_time = value; }
        }

        private int _end_time;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }

        private int _pay_times;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"pay_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pay_times
        {
            get { return _pay_times; }
            set { _pay_times = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Fieldless request with ID 3304; its reply carries open_time and gift_id.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"OnLineGiftReq")]
    [global::System.Serializable]
    public class OnLineGiftReq : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3304)]
            ID = 3304,
        }

    }

    [global::ProtoBuf.ProtoContract(Name = @"OnLineGiftResp")]
    [global::System.Serializable]
    public class OnLineGiftResp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field numbers restart in each message, so open_time is field 1 here but field 2 in
        /// GiftItem.
        /// </summary>
        private int _open_time;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"open_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int open_time
        {
            get { return _open_time; }
            set { _open_time = value; }
        }

        /// <summary>
        /// gift_id is field 2 here but field 1 in OnLineGiftDrawResp; a shared name does not mean a
        /// shared number.
        /// </summary>
        private int _gift_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"gift_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gift_id
        {
            get { return _gift_id; }
            set { _gift_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3305)]
            ID = 3305,
        }

    }

    /// <summary>
    /// Empty request with ID 3306, answered by OnLineGiftDrawResp at 3307.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"OnLineGiftDrawReq")]
    [global::System.Serializable]
    public class OnLineGiftDrawReq : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3306)]
            ID = 3306,
        }

    }

    [global::ProtoBuf.ProtoContract(Name = @"OnLineGiftDrawResp")]
    [global::System.Serializable]
    public class OnLineGiftDrawResp : global::ProtoBuf.IExtensible
    {
        private int _gift_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"gift_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gift_id
        {
            get { return _gift_id; }
            set { _gift_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3307)]
            ID = 3307,
        }

    }

    /// <summary>
    /// ID 3308 sits between the online-gift pairs and SignInGiftDrawReq, and no request here has it
    /// as its reply.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SignInGiftPush")]
    [global::System.Serializable]
    public class SignInGiftPush : global::ProtoBuf.IExtensible
    {
        private int _drawNum;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"drawNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int drawNum
        {
            get { return _drawNum; }
            set { _drawNum = value; }
        }

        /// <summary>
        /// An int rather than a bool, so any integer value decodes unchanged; code reading it
        /// cannot assume only 0 or 1.
        /// </summary>
        private int _isDraw;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"isDraw", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isDraw
        {
            get { return _isDraw; }
            set { _isDraw = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3308)]
            ID = 3308,
        }

    }

    /// <summary>
    /// Empty request with ID 3309; its reply returns only drawNum.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SignInGiftDrawReq")]
    [global::System.Serializable]
    public class SignInGiftDrawReq : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3309)]
            ID = 3309,
        }

    }

    [global::ProtoBuf.ProtoContract(Name = @"SignInGiftDrawResp")]
    [global::System.Serializable]
    public class SignInGiftDrawResp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Uses the same field number and name as SignInGiftPush.drawNum, though the two messages
        /// are decoded separately by their IDs.
        /// </summary>
        private int _drawNum;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"drawNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int drawNum
        {
            get { return _drawNum; }
            set { _drawNum = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3310)]
            ID = 3310,
        }

    }

    /// <summary>
    /// Empty request with ID 3311 for the UnionGiftItem list.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"UnionGiftListReq")]
    [global::System.Serializable]
    public class UnionGiftListReq : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3311)]
            ID = 3311,
        }

    }

    [global::ProtoBuf.ProtoContract(Name = @"UnionGiftListResp")]
    [global::System.Serializable]
    public class UnionGiftListResp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Read-only list of UnionGiftItem; callers fill it with Add since no setter exists.
        /// </summary>
        private readonly global::System.Collections.Generic.List<UnionGiftItem> _union_gift_items = new global::System.Collections.Generic.List<UnionGiftItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"union_gift_items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<UnionGiftItem> union_gift_items
        {
            get { return _union_gift_items; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            /// <summary>
            /// 3312 is the highest gift ID in this file.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3312)]
            ID = 3312,
        }

    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
