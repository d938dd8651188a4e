/*
 * Declares protobuf-net message contracts for troop training, hospital and private soldiers,
 * rankings, union help, and troop and pet details. Each class is a plain data holder made of
 * backing fields and attribute-tagged properties, with no logic of its own. The serializer reads
 * each ProtoMember tag and data format to map a property to a wire field, and it uses the
 * parameterless constructors and the get-only lists when rebuilding objects. Every request and
 * response class nests a DEF enum whose single ID numbers that message type, and each
 * request/response pair takes consecutive numbers from 5122 upward. Every class keeps a lazily
 * created extension object for wire fields that match no declared tag.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace SoltaTo.PB.Proto
{
    /// <summary>
    /// Request with no declared fields, so a fresh instance serializes to an empty body unless its
    /// extension object holds data. DEF.ID 5122 is one below the 5123 of TroopTrainResp, the same
    /// pairing that every request/response couple in this file follows.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = "TroopTrainReq")]
    [System.Serializable]
    public class TroopTrainReq : global::ProtoBuf.IExtensible
    {

        #region Nested Types

        /// <summary>
        /// The enum carries a ProtoContract so it can be serialized too, and its only member's CLR
        /// value equals its ProtoEnum Value. Because the two match, the number written on the wire
        /// is the same as the one compared in code.
        /// </summary>
        [global::ProtoBuf.ProtoContractAttribute(Name = "DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnumAttribute(Name = "ID", Value = 5122)]
            ID = 5122

        }
        #endregion

        /// <summary>
        /// protobuf-net creates instances through this parameterless constructor while
        /// deserializing, so removing it or adding required parameters would stop the type from
        /// being rebuilt from bytes.
        /// </summary>
        public TroopTrainReq() { }

        #region Implement global::ProtoBuf.IExtensible Interface

        /// <summary>
        /// Explicit interface implementation, so this member is reachable only through an
        /// IExtensible reference and not on the class itself. protobuf-net calls it to store fields
        /// it cannot match to a tag, and to read them back when writing.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Extensible.GetExtensionObject works on the field by reference: with createIfMissing
            // true it creates and stores an extension object if none exists yet. With false it
            // returns whatever is already there, which is null on an instance that never received
            // unknown fields.
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Stays null until unknown data arrives or an extension is requested. It has no
        /// ProtoMember attribute, so it is never written as a field of its own, only replayed as
        /// the raw unknown fields it holds.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        #endregion

    }

    /// <summary>
    /// Response whose only content is a repeated list of AttrItem entries at tag 1, so an empty
    /// list produces an empty body.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = "TroopTrainResp")]
    [System.Serializable]
    public class TroopTrainResp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and initialized here, so the list is never null and callers can add to it right
        /// away. Deserializing into an existing instance appends to this same list instead of
        /// replacing it, so merging twice into one object doubles the entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AttrItem> _info = new global::System.Collections.Generic.List<AttrItem>();
        /// <summary>
        /// Tag 1 with no IsRequired: each AttrItem is written as its own length-delimited entry
        /// with key byte 0x0A (1 &lt;&lt; 3 | 2). An empty list writes nothing at all.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AttrItem> info
        {
            // Get-only, because the serializer fills the list through the getter. Code changes the
            // contents with Add or Clear and never swaps the list.
            get { return _info; }
        }
        #region Nested Types

        [global::ProtoBuf.ProtoContractAttribute(Name = "DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnumAttribute(Name = "ID", Value = 5123)]
            ID = 5123

        }
        #endregion

        public TroopTrainResp() { }

        #region Implement global::ProtoBuf.IExtensible Interface

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
        #endregion

    }

    /// <summary>
    /// Request naming one building by build_id and one ItemsField to spend, both marked required.
    /// DEF.ID 5124 pairs with 5125 on TrainAtOnceByItemResp.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = "TrainAtOnceByItemReq")]
    [System.Serializable]
    public class TrainAtOnceByItemReq : global::ProtoBuf.IExtensible
    {
        public TrainAtOnceByItemReq() { }

        /// <summary>
        /// Plain int with no initializer, so it is 0 until assigned.
        /// </summary>
        private int _build_id;
        /// <summary>
        /// IsRequired = true makes the serializer write this field even when it is 0. For example,
        /// build_id = 0 still goes out as the two bytes 0x08 0x00. TwosComplement means a plain
        /// varint, so a negative value takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"build_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int build_id
        {
            get { return _build_id; }
            set { _build_id = value; }
        }
        /// <summary>
        /// No initializer, so use_item is null until a caller assigns it.
        /// </summary>
        private ItemsField _use_item;
        /// <summary>
        /// Nested message at tag 2, written length-delimited with key byte 0x12 (2 &lt;&lt; 3 | 2)
        /// followed by the byte length of the serialized ItemsField.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"use_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ItemsField use_item
        {
            get { return _use_item; }
            set { _use_item = value; }
        }

        #region Nested Types

        [global::ProtoBuf.ProtoContractAttribute(Name = "DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnumAttribute(Name = "ID", Value = 5124)]
            ID = 5124

        }
        #endregion

        #region Implement global::ProtoBuf.IExtensible Interface

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
        #endregion

    }

    /// <summary>
    /// Response holding a single required build_id, declared with the same tag 1 and TwosComplement
    /// format as the build_id of TrainAtOnceByItemReq, so that field has the same wire shape in
    /// both messages.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = "TrainAtOnceByItemResp")]
    [System.Serializable]
    public class TrainAtOnceByItemResp : global::ProtoBuf.IExtensible
    {
        public TrainAtOnceByItemResp() { }

        private int _build_id;
        /// <summary>
        /// Required, so a 0 is sent explicitly as 0x08 0x00 and never omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"build_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int build_id
        {
            get { return _build_id; }
            set { _build_id = value; }
        }
        #region Nested Types

        [global::ProtoBuf.ProtoContractAttribute(Name = "DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnumAttribute(Name = "ID", Value = 5125)]
            ID = 5125

        }
        #endregion

        #region Implement global::ProtoBuf.IExtensible Interface

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
        #endregion

    }

    /// <summary>
    /// Request with no fields at all. Only its DEF.ID 5126 tells it apart from the other empty
    /// requests in this file.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = "HospitalSoldierReq")]
    [System.Serializable]
    public class HospitalSoldierReq : global::ProtoBuf.IExtensible
    {
        public HospitalSoldierReq() { }

        #region Nested Types

        [global::ProtoBuf.ProtoContractAttribute(Name = "DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnumAttribute(Name = "ID", Value = 5126)]
            ID = 5126

        }
        #endregion

        #region Implement global::ProtoBuf.IExtensible Interface

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
        #endregion

    }

    /// <summary>
    /// Response with a repeated list of SoldierInfo at tag 1 and a required int capacity at tag 2.
    /// DEF.ID 5127 pairs with HospitalSoldierReq.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = "HospitalSoldierResp")]
    [System.Serializable]
    public class HospitalSoldierResp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Never null. Deserialization appends to it, so a reused instance keeps earlier entries
        /// unless the caller clears it first.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SoldierInfo> _hospital_soldiers = new global::System.Collections.Generic.List<SoldierInfo>();
        /// <summary>
        /// Repeated message field at tag 1, one length-delimited record per SoldierInfo with key
        /// byte 0x0A. No entries means no bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"hospital_soldiers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SoldierInfo> hospital_soldiers
        {
            get { return _hospital_soldiers; }
        }

        /// <summary>
        /// Starts at 0, which is also what goes on the wire if it is never set, since the field is
        /// required.
        /// </summary>
        private int _hospital_people_max;
        /// <summary>
        /// Tag 2 varint, always written. For example, 500 is encoded as key 0x10 followed by the
        /// varint bytes 0xF4 0x03.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"hospital_people_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hospital_people_max
        {
            get { return _hospital_people_max; }
            set { _hospital_people_max = value; }
        }
        #region Nested Types

        [global::ProtoBuf.ProtoContractAttribute(Name = "DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnumAttribute(Name = "ID", Value = 5127)]
            ID = 5127

        }
        #endregion

        public HospitalSoldierResp() { }

        #region Implement global::ProtoBuf.IExtensible Interface

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
        #endregion

    }

    /// <summary>
    /// Carries the city's soldier list and a required has_hospital flag. It has no paired request
    /// type in this file, and its DEF.ID is 5129.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = "SoldiersPush")]
    [System.Serializable]
    public class SoldiersPush : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly list that is never null and that deserialization appends into.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SoldierInfo> _city_soldiers = new global::System.Collections.Generic.List<SoldierInfo>();
        /// <summary>
        /// Repeated tag 1, each SoldierInfo written as its own length-delimited record.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"city_soldiers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SoldierInfo> city_soldiers
        {
            get { return _city_soldiers; }
        }

        /// <summary>
        /// A bool defaults to false, so an unset instance reports no hospital.
        /// </summary>
        private bool _has_hospital;
        /// <summary>
        /// Required bool at tag 2, encoded as a varint 0 or 1. False is still written, as 0x10
        /// 0x00, because IsRequired is true.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"has_hospital", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool has_hospital
        {
            get { return _has_hospital; }
            set { _has_hospital = value; }
        }
        #region Nested Types

        [global::ProtoBuf.ProtoContractAttribute(Name = "DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnumAttribute(Name = "ID", Value = 5129)]
            ID = 5129

        }
        #endregion

        public SoldiersPush() { }

        #region Implement global::ProtoBuf.IExtensible Interface

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
        #endregion

    }

    /// <summary>
    /// Request naming one building by build_id. DEF.ID 5130 pairs with 5131 on
    /// TrainSoldierPrduceInfoResp.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = "TrainSoldierPrduceInfoReq")]
    [System.Serializable]
    public class TrainSoldierPrduceInfoReq : global::ProtoBuf.IExtensible
    {
        public TrainSoldierPrduceInfoReq() { }

        private int _build_id;
        /// <summary>
        /// Required tag 1 varint, written even when build_id is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"build_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int build_id
        {
            get { return _build_id; }
            set { _build_id = value; }
        }
        #region Nested Types

        [global::ProtoBuf.ProtoContractAttribute(Name = "DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnumAttribute(Name = "ID", Value = 5130)]
            ID = 5130

        }
        #endregion

        #region Implement global::ProtoBuf.IExtensible Interface

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
        #endregion

    }

    /// <summary>
    /// Response with two required ints, cfg_id at tag 1 and num at tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = "TrainSoldierPrduceInfoResp")]
    [System.Serializable]
    public class TrainSoldierPrduceInfoResp : global::ProtoBuf.IExtensible
    {
        public TrainSoldierPrduceInfoResp() { }

        private int _cfg_id;
        /// <summary>
        /// Always written. With cfg_id = 1001, the encoding is key 0x08 followed by the varint 0xE9
        /// 0x07.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cfg_id
        {
            get { return _cfg_id; }
            set { _cfg_id = value; }
        }
        private int _num;
        /// <summary>
        /// Tag 2 varint, always present on the wire. A negative num would take ten bytes under
        /// TwosComplement.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        #region Nested Types

        [global::ProtoBuf.ProtoContractAttribute(Name = "DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnumAttribute(Name = "ID", Value = 5131)]
            ID = 5131

        }
        #endregion

        #region Implement global::ProtoBuf.IExtensible Interface

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
        #endregion

    }

    /// <summary>
    /// Request with no fields. DEF.ID 5132 pairs with PrivateSoldierInfoResp.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = "PrivateSoldierInfoReq")]
    [System.Serializable]
    public class PrivateSoldierInfoReq : global::ProtoBuf.IExtensible
    {
        public PrivateSoldierInfoReq() { }

        #region Nested Types

        [global::ProtoBuf.ProtoContractAttribute(Name = "DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnumAttribute(Name = "ID", Value = 5132)]
            ID = 5132

        }
        #endregion

        #region Implement global::ProtoBuf.IExtensible Interface

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
        #endregion

    }

    /// <summary>
    /// Response with required limits max_grade (tag 1) and max_amt (tag 2) plus a repeated soldiers
    /// list at tag 3.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = "PrivateSoldierInfoResp")]
    [System.Serializable]
    public class PrivateSoldierInfoResp : global::ProtoBuf.IExtensible
    {
        public PrivateSoldierInfoResp() { }

        /// <summary>
        /// Declared before the tag 1 and tag 2 members, but protobuf-net orders fields by tag
        /// number, so on the wire soldiers still comes after max_grade and max_amt.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SoldierInfo> _soldiers = new global::System.Collections.Generic.List<SoldierInfo>();
        /// <summary>
        /// Tag 3 repeated message field, key byte 0x1A (3 &lt;&lt; 3 | 2) per SoldierInfo record.
        /// No record is written when the list is empty.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, Name = @"soldiers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SoldierInfo> soldiers
        {
            get { return _soldiers; }
        }

        private int _max_grade;
        /// <summary>
        /// Required tag 1, so a 0 is sent explicitly and a reader always finds the field.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"max_grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max_grade
        {
            get { return _max_grade; }
            set { _max_grade = value; }
        }
        private int _max_amt;
        /// <summary>
        /// Required tag 2 varint, always written.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"max_amt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max_amt
        {
            get { return _max_amt; }
            set { _max_amt = value; }
        }
        #region Nested Types

        [global::ProtoBuf.ProtoContractAttribute(Name = "DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnumAttribute(Name = "ID", Value = 5133)]
            ID = 5133

        }
        #endregion

        #region Implement global::ProtoBuf.IExtensible Interface

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
        #endregion

    }

    /// <summary>
    /// Request carrying a list of ItemsField entries and nothing else. DEF.ID 5134 pairs with
    /// PrivateSoldierResp.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = "PrivateSoldierReq")]
    [System.Serializable]
    public class PrivateSoldierReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Never null, so callers add entries directly. An empty list makes the message body empty.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ItemsField> _items = new global::System.Collections.Generic.List<ItemsField>();
        /// <summary>
        /// Repeated tag 1, each ItemsField written as a separate length-delimited record.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ItemsField> items
        {
            get { return _items; }
        }
        #region Nested Types

        [global::ProtoBuf.ProtoContractAttribute(Name = "DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnumAttribute(Name = "ID", Value = 5134)]
            ID = 5134

        }
        #endregion

        public PrivateSoldierReq() { }

        #region Implement global::ProtoBuf.IExtensible Interface

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
        #endregion

    }

    /// <summary>
    /// Response with no fields, identified only by DEF.ID 5135.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = "PrivateSoldierResp")]
    [System.Serializable]
    public class PrivateSoldierResp : global::ProtoBuf.IExtensible
    {
        #region Nested Types

        [global::ProtoBuf.ProtoContractAttribute(Name = "DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnumAttribute(Name = "ID", Value = 5135)]
            ID = 5135

        }
        #endregion

        public PrivateSoldierResp() { }

        #region Implement global::ProtoBuf.IExtensible Interface

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
        #endregion

    }

    /// <summary>
    /// Request with no fields. DEF.ID 5136 pairs with 5137 on RevokePrivateSoldierResp.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = "RevokePrivateSoldierReq")]
    [System.Serializable]
    public class RevokePrivateSoldierReq : global::ProtoBuf.IExtensible
    {
        public RevokePrivateSoldierReq() { }

        #region Nested Types

        [global::ProtoBuf.ProtoContractAttribute(Name = "DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnumAttribute(Name = "ID", Value = 5136)]
            ID = 5136

        }
        #endregion

        #region Implement global::ProtoBuf.IExtensible Interface

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
        #endregion

    }

    /// <summary>
    /// Response with no fields, so only its DEF.ID 5137 and any extension data tell it apart.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = "RevokePrivateSoldierResp")]
    [System.Serializable]
    public class RevokePrivateSoldierResp : global::ProtoBuf.IExtensible
    {
        public RevokePrivateSoldierResp() { }

        #region Nested Types

        [global::ProtoBuf.ProtoContractAttribute(Name = "DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnumAttribute(Name = "ID", Value = 5137)]
            ID = 5137

        }
        #endregion

        #region Implement global::ProtoBuf.IExtensible Interface

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
        #endregion

    }

    /// <summary>
    /// Message with five optional fields and no DEF enum. Because every member is optional, a fresh
    /// instance serializes to zero bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = "TimePlanInfo")]
    [System.Serializable]
    public class TimePlanInfo : global::ProtoBuf.IExtensible
    {
        public TimePlanInfo() { }

        /// <summary>
        /// Starts at 0, which matches its DefaultValue, so an untouched value is not serialized.
        /// </summary>
        private int _totalTime;
        /// <summary>
        /// Optional with DefaultValue 0: the serializer skips the field when it equals 0, so a
        /// reader cannot tell an explicit 0 from an absent one. With totalTime = 30 the output is
        /// 0x08 0x1E, and with 0 it is nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"totalTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int totalTime
        {
            get { return _totalTime; }
            set { _totalTime = value; }
        }
        /// <summary>
        /// Initialized to string.Empty to match DefaultValue(""), so an unset workName is skipped
        /// on the wire instead of being sent as an empty string.
        /// </summary>
        private string _workName = string.Empty;
        /// <summary>
        /// Optional tag 2 string, written as key 0x12, a byte length and UTF-8 bytes. For example,
        /// "ab" becomes 0x12 0x02 0x61 0x62.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"workName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string workName
        {
            get { return _workName; }
            set { _workName = value; }
        }
        private int _workNum;
        /// <summary>
        /// Optional tag 3. A value of 0 is left out entirely, like totalTime.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"workNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int workNum
        {
            get { return _workNum; }
            set { _workNum = value; }
        }
        private int _funType;
        /// <summary>
        /// Optional tag 4 varint, omitted when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"funType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int funType
        {
            get { return _funType; }
            set { _funType = value; }
        }
        /// <summary>
        /// Initialized to string.Empty so an unset order, like workName, produces no bytes.
        /// </summary>
        private string _order = string.Empty;
        /// <summary>
        /// Optional tag 5 string, skipped whenever it equals "".
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"order", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string order
        {
            get { return _order; }
            set { _order = value; }
        }

        #region Implement global::ProtoBuf.IExtensible Interface

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
        #endregion

    }

    /// <summary>
    /// Pair of required ints, type at tag 1 and ranking at tag 2. Both are always written, even
    /// when 0.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = "RankInfoPack")]
    [System.Serializable]
    public class RankInfoPack : global::ProtoBuf.IExtensible
    {
        public RankInfoPack() { }

        private int _type;
        /// <summary>
        /// Required tag 1 varint, encoded with key 0x08.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _ranking;
        /// <summary>
        /// Required tag 2 varint, encoded with key 0x10.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ranking
        {
            get { return _ranking; }
            set { _ranking = value; }
        }
        #region Implement global::ProtoBuf.IExtensible Interface

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
        #endregion

    }

    /// <summary>
    /// Message with five required fields: ranking, union_abbr, player_name, val and icon_id.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = "LordRankPack")]
    [System.Serializable]
    public class LordRankPack : global::ProtoBuf.IExtensible
    {
        public LordRankPack() { }

        private int _ranking;
        /// <summary>
        /// Required tag 1 varint, always written.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ranking
        {
            get { return _ranking; }
            set { _ranking = value; }
        }
        /// <summary>
        /// No initializer, so union_abbr is null until assigned, unlike the optional strings in
        /// TimePlanInfo, which start as string.Empty.
        /// </summary>
        private string _union_abbr;
        /// <summary>
        /// Required tag 2 string, written as key 0x12, a byte length and UTF-8 bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"union_abbr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string union_abbr
        {
            get { return _union_abbr; }
            set { _union_abbr = value; }
        }
        /// <summary>
        /// Also null until set, with no initializer.
        /// </summary>
        private string _player_name;
        /// <summary>
        /// Required tag 3 string, key byte 0x1A.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = @"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string player_name
        {
            get { return _player_name; }
            set { _player_name = value; }
        }
        private int _val;
        /// <summary>
        /// Required tag 4 varint. The property is a 32-bit signed int, so values above 2147483647
        /// cannot be held here.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name = @"val", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int val
        {
            get { return _val; }
            set { _val = value; }
        }
        private int _icon_id;
        /// <summary>
        /// Required tag 5 varint, key byte 0x28.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name = @"icon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int icon_id
        {
            get { return _icon_id; }
            set { _icon_id = value; }
        }
        #region Implement global::ProtoBuf.IExtensible Interface

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
        #endregion

    }

    /// <summary>
    /// Message with six required fields: two ints, three strings and a final int val.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = "UnionRankPack")]
    [System.Serializable]
    public class UnionRankPack : global::ProtoBuf.IExtensible
    {
        public UnionRankPack() { }

        private int _ranking;
        /// <summary>
        /// Required tag 1, always written.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ranking
        {
            get { return _ranking; }
            set { _ranking = value; }
        }
        private int _flag;
        /// <summary>
        /// Required tag 2 varint, sent even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int flag
        {
            get { return _flag; }
            set { _flag = value; }
        }
        /// <summary>
        /// Starts null, since there is no initializer.
        /// </summary>
        private string _union_name;
        /// <summary>
        /// Required tag 3 string.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = @"union_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string union_name
        {
            get { return _union_name; }
            set { _union_name = value; }
        }
        private string _union_abbr;
        /// <summary>
        /// Required tag 4 string. Tags here are numbered independently of the union_abbr at tag 2
        /// in LordRankPack.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name = @"union_abbr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string union_abbr
        {
            get { return _union_abbr; }
            set { _union_abbr = value; }
        }
        private string _union_leader_name;
        /// <summary>
        /// Required tag 5 string, null until set.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name = @"union_leader_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string union_leader_name
        {
            get { return _union_leader_name; }
            set { _union_leader_name = value; }
        }
        private int _val;
        /// <summary>
        /// Required tag 6 varint, key byte 0x30 (6 &lt;&lt; 3 | 0).
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name = @"val", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int val
        {
            get { return _val; }
            set { _val = value; }
        }
        #region Implement global::ProtoBuf.IExtensible Interface

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
        #endregion

    }

    /// <summary>
    /// Message with six required fields (user_id, build_id, help_type, player_name, proportion,
    /// timestamp) and two optional ints (build_type, build_lv).
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = "UnionHelpPack")]
    [System.Serializable]
    public class UnionHelpPack : global::ProtoBuf.IExtensible
    {
        public UnionHelpPack() { }

        private int _user_id;
        /// <summary>
        /// Required tag 1 varint.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        private int _build_id;
        /// <summary>
        /// Required tag 2 varint, written even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"build_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int build_id
        {
            get { return _build_id; }
            set { _build_id = value; }
        }
        /// <summary>
        /// Enum-typed field, so it starts at the UnionHelpType value whose number is 0.
        /// </summary>
        private UnionHelpType _help_type;
        /// <summary>
        /// Required tag 3, carried on the wire as a varint of the enum's number.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = @"help_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public UnionHelpType help_type
        {
            get { return _help_type; }
            set { _help_type = value; }
        }
        private string _player_name;
        /// <summary>
        /// Required tag 4 string, null until assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name = @"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string player_name
        {
            get { return _player_name; }
            set { _player_name = value; }
        }
        /// <summary>
        /// No initializer, so proportion is null until a Proportion instance is assigned.
        /// </summary>
        private Proportion _proportion;
        /// <summary>
        /// Required nested message at tag 5, written length-delimited with key byte 0x2A and
        /// holding that Proportion's own num and max fields.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name = @"proportion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Proportion proportion
        {
            get { return _proportion; }
            set { _proportion = value; }
        }
        private int _timestamp;
        /// <summary>
        /// Required tag 6 varint held in a 32-bit signed int.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name = @"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
        private int _build_type;
        /// <summary>
        /// Optional tag 7 with DefaultValue 0: a value of 0 is not sent, so a reader sees 0 whether
        /// the sender set it to 0 or left it unset.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = @"build_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int build_type
        {
            get { return _build_type; }
            set { _build_type = value; }
        }
        private int _build_lv;
        /// <summary>
        /// Optional tag 8, omitted when 0, like build_type.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name = @"build_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int build_lv
        {
            get { return _build_lv; }
            set { _build_lv = value; }
        }
        #region Implement global::ProtoBuf.IExtensible Interface

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
        #endregion

    }

    /// <summary>
    /// Pair of required ints, num at tag 1 and max at tag 2, used in this file as the nested
    /// proportion of UnionHelpPack. For example, num = 3 and max = 10 serialize to 0x08 0x03 0x10
    /// 0x0A.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = "Proportion")]
    [System.Serializable]
    public class Proportion : global::ProtoBuf.IExtensible
    {
        public Proportion() { }

        private int _num;
        /// <summary>
        /// Required tag 1 varint, always written.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private int _max;
        /// <summary>
        /// Required tag 2 varint, sent even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max
        {
            get { return _max; }
            set { _max = value; }
        }
        #region Implement global::ProtoBuf.IExtensible Interface

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
        #endregion

    }

    /// <summary>
    /// Message with a required BitPlayer at tag 1, a required arrive_time at tag 2, a repeated
    /// SoldierInfo list at tag 3 and an optional PetInfo at tag 4.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = "TroopInfo")]
    [System.Serializable]
    public class TroopInfo : global::ProtoBuf.IExtensible
    {
        public TroopInfo() { }

        /// <summary>
        /// Null until assigned, since there is no initializer.
        /// </summary>
        private BitPlayer _pinfo;
        /// <summary>
        /// Required nested message at tag 1, key byte 0x0A, then the byte length of the BitPlayer
        /// record.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"pinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public BitPlayer pinfo
        {
            get { return _pinfo; }
            set { _pinfo = value; }
        }
        private int _arrive_time;
        /// <summary>
        /// Required tag 2 varint in a 32-bit signed int.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"arrive_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int arrive_time
        {
            get { return _arrive_time; }
            set { _arrive_time = value; }
        }
        /// <summary>
        /// Readonly list that is never null. Deserialization appends into it, so it keeps any
        /// entries already present.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SoldierInfo> _soldiers = new global::System.Collections.Generic.List<SoldierInfo>();
        /// <summary>
        /// Repeated tag 3, one length-delimited record per soldier with key byte 0x1A.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, Name = @"soldiers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SoldierInfo> soldiers
        {
            get { return _soldiers; }
        }

        /// <summary>
        /// Explicitly null, matching DefaultValue(null), so a troop without a pet writes no tag 4
        /// at all.
        /// </summary>
        private PetInfo _petinfo = null;
        /// <summary>
        /// Optional nested message at tag 4. It is written only when petinfo is not null, as key
        /// 0x22 followed by the PetInfo record's length and bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"petinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PetInfo petinfo
        {
            get { return _petinfo; }
            set { _petinfo = value; }
        }
        #region Implement global::ProtoBuf.IExtensible Interface

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
        #endregion

    }

    /// <summary>
    /// Message with a required character_cfg_id at tag 1, optional lv, cfg_id, name and power at
    /// tags 2 to 5, and a repeated AttrKV list at tag 6.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = "PetInfo")]
    [System.Serializable]
    public class PetInfo : global::ProtoBuf.IExtensible
    {
        public PetInfo() { }

        /// <summary>
        /// Declared first but tagged 6, so it is serialized after tags 1 to 5, because protobuf-net
        /// orders fields by tag number.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AttrKV> _attrs = new global::System.Collections.Generic.List<AttrKV>();
        /// <summary>
        /// Repeated tag 6, key byte 0x32 (6 &lt;&lt; 3 | 2) per AttrKV record. Nothing is written
        /// when the list is empty.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(6, Name = @"attrs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AttrKV> attrs
        {
            get { return _attrs; }
        }

        private int _character_cfg_id;
        /// <summary>
        /// Required, so it is always written, unlike cfg_id at tag 3, which is optional and dropped
        /// when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"character_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int character_cfg_id
        {
            get { return _character_cfg_id; }
            set { _character_cfg_id = value; }
        }
        private int _lv;
        /// <summary>
        /// Optional tag 2. A level of 0 is not sent, so readers see 0 for both unset and zero.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }
        private int _cfg_id;
        /// <summary>
        /// Optional tag 3 varint, omitted when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int cfg_id
        {
            get { return _cfg_id; }
            set { _cfg_id = value; }
        }
        /// <summary>
        /// Starts as string.Empty, matching DefaultValue(""), so an unnamed pet writes no tag 4.
        /// </summary>
        private string _name = string.Empty;
        /// <summary>
        /// Optional tag 4 string, written only when it differs from "".
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _power;
        /// <summary>
        /// Optional tag 5, skipped when power is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int power
        {
            get { return _power; }
            set { _power = value; }
        }
        #region Implement global::ProtoBuf.IExtensible Interface

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
        #endregion

    }

}
