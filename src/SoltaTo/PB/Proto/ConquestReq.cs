/*
 * Declares protobuf-net message contracts for map traffic: conquest, recall, recon, warn and
 * line-time requests and replies, plus messages that carry map entities, army lines, territories,
 * events and march queues. Each class is a plain data holder that the serializer reads and writes
 * by the field numbers in its ProtoMember attributes, not by source order or member names. Every
 * class except TowerDetailResInfo nests a DEF enum whose ID is a numeric constant, and request and
 * reply pairs use adjacent values such as 5213 and 5214. Every class keeps undeclared incoming
 * fields in a lazily created extension object, so they survive a read-write round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{

    /// <summary>
    /// Request with an id, an action code, an optional pet id and a soldier list. With id 7,
    /// client_action 1, no soldiers and take_pet_id 0 it encodes as the four bytes 08 07 18 01.
    /// Each tag is (field &lt;&lt; 3) | wire type, so field 1 gives 0x08 and field 3 gives 0x18,
    /// and the zero pet id is skipped.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"ConquestReq")]
    public class ConquestReq : global::ProtoBuf.IExtensible
    {
        private int _id;
        private int _client_action;
        private int _take_pet_id;
        /// <summary>
        /// Assigned once at construction and never replaced, so soldiers is never null.
        /// Deserializing adds entries through the getter, so reading into an instance that already
        /// holds soldiers appends to them rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SoldierInfo> _soldiers = new global::System.Collections.Generic.List<SoldierInfo>();
        /// <summary>
        /// The nested enum is not a ProtoMember, so it is never written as part of the message; it
        /// only gives code the constant (int)DEF.ID, here 5213.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 5213)]
            ID = 5213
        }

        /// <summary>
        /// Field 1 is marked IsRequired, so protobuf-net writes it even when it is 0.
        /// TwosComplement is a plain varint: small positive ids take one byte, but a negative id
        /// such as -1 is sign-extended and takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Repeated field 2 without packing: each SoldierInfo becomes its own length-delimited
        /// entry under tag 0x12, written in list order. An empty list writes nothing at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"soldiers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SoldierInfo> soldiers
        {
            get { return _soldiers; }
        }

        /// <summary>
        /// Numbered 3 although it is declared after soldiers; the wire layout follows the numbers
        /// alone, so changing a number breaks compatibility with any peer using the current layout,
        /// while reordering the declarations does not.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"client_action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int client_action
        {
            get { return _client_action; }
            set { _client_action = value; }
        }
        /// <summary>
        /// Optional field 4: because DefaultValue is 0, the serializer omits it whenever
        /// take_pet_id is 0, and a reader that finds it absent leaves the property at 0. A pet id
        /// of 0 and a missing pet id therefore look the same to the receiver.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"take_pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int take_pet_id
        {
            get { return _take_pet_id; }
            set { _take_pet_id = value; }
        }
        /// <summary>
        /// Store for fields the contract does not declare. It stays null until protobuf-net
        /// requests it with createIfMissing true, which happens when unknown data is read, and its
        /// contents are written back out on serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, reachable only through an IExtensible reference.
        /// Extensible.GetExtensionObject creates the store on demand when createIfMissing is true
        /// and otherwise returns the current value, which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }


    /// <summary>
    /// Reply with no declared fields: an instance serializes to zero bytes, and any fields found in
    /// an incoming payload land only in the extension object.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"ConquestResp")]
    public class ConquestResp : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 5214)]
            ID = 5214
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// View snapshot with a required center and three repeated collections. A decoder adds lines,
    /// entities and territories to their own lists as entries arrive, so entries stay separated by
    /// field even if they are interleaved on the wire.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"UpdateViewResp")]
    public class UpdateViewResp : global::ProtoBuf.IExtensible
    {
        private Position _center;
        /// <summary>
        /// Each list is created with the object and exposed read-only, so callers fill them with
        /// Add; none of them can be null when the message is written.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ArmyLine> _lines = new global::System.Collections.Generic.List<ArmyLine>();
        private readonly global::System.Collections.Generic.List<MapEntity> _entitys = new global::System.Collections.Generic.List<MapEntity>();
        private readonly global::System.Collections.Generic.List<MapTerritory> _territories = new global::System.Collections.Generic.List<MapTerritory>();
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 5202)]
            ID = 5202
        }

        /// <summary>
        /// Field 1 is marked required, so center is written on every message rather than skipped
        /// when it holds its default value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"center", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Position center
        {
            get { return _center; }
            set { _center = value; }
        }
        [global::ProtoBuf.ProtoMember(2, Name = @"lines", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ArmyLine> lines
        {
            get { return _lines; }
        }
        /// <summary>
        /// Name only affects generated schema text; the binary format for entitys depends on the
        /// number 3 alone, so the spelling can stay as it is without changing any bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"entitys", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MapEntity> entitys
        {
            get { return _entitys; }
        }
        /// <summary>
        /// Field 4, tag 0x22 per territory, one length-delimited entry each; an empty territories
        /// list adds no bytes to the snapshot.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"territories", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MapTerritory> territories
        {
            get { return _territories; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries a batch of MapEvent entries in repeated field 1; the events list is never null, and
    /// a message with no events encodes to zero bytes.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"MapEventResp")]
    public class MapEventResp : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<MapEvent> _events = new global::System.Collections.Generic.List<MapEvent>();
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 5204)]
            ID = 5204
        }

        [global::ProtoBuf.ProtoMember(1, Name = @"events", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MapEvent> events
        {
            get { return _events; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Batch of MapEntity entries in repeated field 1, tag 0x0A each; the same entity type sits in
    /// field 3 inside UpdateViewResp, so the two messages do not share a byte layout.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"NewEntityResp")]
    public class NewEntityResp : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<MapEntity> _entitys = new global::System.Collections.Generic.List<MapEntity>();
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 5206)]
            ID = 5206
        }

        [global::ProtoBuf.ProtoMember(1, Name = @"entitys", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MapEntity> entitys
        {
            get { return _entitys; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Lists ids in repeated field 1 without packing, so ids 3 and 5 encode as 08 03 08 05, one tag
    /// per value. Duplicates and order are kept exactly as given.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"DestoryEntityResp")]
    public class DestoryEntityResp : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<int> _ids = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 5208)]
            ID = 5208
        }

        /// <summary>
        /// TwosComplement on each element means a negative id costs ten bytes plus its tag, while
        /// ids from 0 to 127 cost one byte plus the tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> ids
        {
            get { return _ids; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Batch of ArmyLine entries in repeated field 1; compare UpdateViewResp, where the same type
    /// is field 2 and so has tag 0x12 instead of 0x0A.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"NewLineResp")]
    public class NewLineResp : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<ArmyLine> _lines = new global::System.Collections.Generic.List<ArmyLine>();
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 5210)]
            ID = 5210
        }

        [global::ProtoBuf.ProtoMember(1, Name = @"lines", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ArmyLine> lines
        {
            get { return _lines; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Detail reply made of four required scalars, a soldier list and an optional pet. Required
    /// fields are written even at 0, so with every value zero and no soldiers or pet the message is
    /// eleven bytes: 08 00 10 00 1D 00 00 00 00 20 00.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"ReadFieldResp")]
    public class ReadFieldResp : global::ProtoBuf.IExtensible
    {
        private int _id;
        private int _time;
        private float _produce_speed;
        private int _produce_value;
        private readonly global::System.Collections.Generic.List<SoldierInfo> _soldiers = new global::System.Collections.Generic.List<SoldierInfo>();
        /// <summary>
        /// Starts at default(PetInfo), the same value named in the DefaultValue attribute on
        /// petinfo, so an untouched instance omits field 6 when written.
        /// </summary>
        private PetInfo _petinfo = default(PetInfo);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 5212)]
            ID = 5212
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        /// <summary>
        /// FixedSize float: always four little-endian bytes after tag 0x1D, whatever the value. For
        /// example, 1.5f is written as 1D 00 00 C0 3F.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"produce_speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float produce_speed
        {
            get { return _produce_speed; }
            set { _produce_speed = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"produce_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int produce_value
        {
            get { return _produce_value; }
            set { _produce_value = value; }
        }
        /// <summary>
        /// Repeated field 5 with tag 0x2A per SoldierInfo. It sits between the required scalars in
        /// fields 1 to 4 and the optional pet in field 6.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"soldiers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SoldierInfo> soldiers
        {
            get { return _soldiers; }
        }


        /// <summary>
        /// Optional field 6: skipped when petinfo equals default(PetInfo), and left at that default
        /// when the input does not contain it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"petinfo", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(PetInfo))]
        public PetInfo petinfo
        {
            get { return _petinfo; }
            set { _petinfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Same shape as DestoryEntityResp, a single unpacked repeated int in field 1; the payload
    /// bytes alone cannot tell the two apart, only their DEF.ID values 5208 and 5216 differ.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"DestoryLineResp")]
    public class DestoryLineResp : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<int> _ids = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 5216)]
            ID = 5216
        }

        [global::ProtoBuf.ProtoMember(1, Name = @"ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> ids
        {
            get { return _ids; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Two required ints, id in field 1 and item_id in field 2; id 4 with item_id 9 encodes as 08
    /// 04 10 09, and both are written even when zero.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"DecLineTimeReq")]
    public class DecLineTimeReq : global::ProtoBuf.IExtensible
    {
        private int _id;
        private int _item_id;
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 5217)]
            ID = 5217
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds a single required id in field 1; because it is always written, even id 0 encodes as 08
    /// 00 rather than as an empty payload.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"DecLineTimeResp")]
    public class DecLineTimeResp : global::ProtoBuf.IExtensible
    {
        private int _id;
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 5218)]
            ID = 5218
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Single required id in field 1, so its bytes match any other one-id message here that uses
    /// field 1; for example, id 12 encodes as 08 0C.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"RecallReq")]
    public class RecallReq : global::ProtoBuf.IExtensible
    {
        private int _id;
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 5218)]
            ID = 5218
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"RecallResp")]
    public class RecallResp : global::ProtoBuf.IExtensible
    {
        private int _id;
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 5219)]
            ID = 5219
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Request with no declared fields; it always encodes to zero bytes.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"MarchQueueInfoReq")]
    public class MarchQueueInfoReq : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 5220)]
            ID = 5220
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"MarchQueueInfoResp")]
    public class MarchQueueInfoResp : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 5221)]
            ID = 5221
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Single required id in field 1, written as tag 0x08 followed by the varint.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"QuitEntityReq")]
    public class QuitEntityReq : global::ProtoBuf.IExtensible
    {
        private int _id;
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 5222)]
            ID = 5222
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"QuitEntityResp")]
    public class QuitEntityResp : global::ProtoBuf.IExtensible
    {
        private int _id;
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 5223)]
            ID = 5223
        }

        /// <summary>
        /// The id here is field 2, unlike the field 1 used by the one-id requests, so id 6 encodes
        /// as 10 06. A payload carrying an id under field 1 leaves this property at 0 and stores
        /// that field in the extension object.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries a list of MarchQueue entries in repeated field 1; with an empty queue it serializes
    /// to zero bytes, the same as the field-less messages.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PushMarchQueueInfo")]
    public class PushMarchQueueInfo : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<MarchQueue> _queue = new global::System.Collections.Generic.List<MarchQueue>();
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 5225)]
            ID = 5225
        }

        [global::ProtoBuf.ProtoMember(1, Name = @"queue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MarchQueue> queue
        {
            get { return _queue; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds the same two values as fields 1 and 3 of ConquestReq but numbered 1 and 2, so id 7
    /// with client_action 1 encodes as 08 07 10 01 rather than 08 07 18 01.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"ReconReq")]
    public class ReconReq : global::ProtoBuf.IExtensible
    {
        private int _id;
        private int _client_action;
  
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 5226)]
            ID = 5226
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"client_action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int client_action
        {
            get { return _client_action; }
            set { _client_action = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Reply with no declared fields; it encodes to zero bytes, and incoming fields go only to the
    /// extension object.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"ReconResp")]
    public class ReconResp : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 5227)]
            ID = 5227
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"WarnReq")]
    public class WarnReq : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 5228)]
            ID = 5228
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries a list of WarnPlayer entries in repeated field 1, one tag 0x0A entry per item; an
    /// empty list means an empty payload.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"WarnResp")]
    public class WarnResp : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<WarnPlayer> _warn_players = new global::System.Collections.Generic.List<WarnPlayer>();
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 5229)]
            ID = 5229
        }

        [global::ProtoBuf.ProtoMember(1, Name = @"warn_players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WarnPlayer> warn_players
        {
            get { return _warn_players; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Single required id in field 1, always written, so the smallest encoding is 08 00.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"WarnDetailReq")]
    public class WarnDetailReq : global::ProtoBuf.IExtensible
    {
        private int _id;
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 5230)]
            ID = 5230
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Two optional nested parts, army_info in field 1 and res_info in field 2. Each is omitted
    /// while it equals its type's default, so a reply may carry either part, both or neither.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"WarnDetailResp")]
    public class WarnDetailResp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both fields start at the same defaults named in their DefaultValue attributes, so an
        /// unchanged instance writes nothing for either field.
        /// </summary>
        private TowerDetailArmyInfo _army_info = default(TowerDetailArmyInfo);
        private TowerDetailResInfo _res_info = default(TowerDetailResInfo);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 5231)]
            ID = 5231
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"army_info", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(TowerDetailArmyInfo))]
        public TowerDetailArmyInfo army_info
        {
            get { return _army_info; }
            set { _army_info = value; }
        }
        /// <summary>
        /// Defaults to null because TowerDetailResInfo is a class. Any non-null value is written,
        /// even one with no items, which appears as the two bytes 12 00 inside this message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"res_info", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(TowerDetailResInfo))]
        public TowerDetailResInfo res_info
        {
            get { return _res_info; }
            set { _res_info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Nested message used as res_info in WarnDetailResp. Unlike the other classes here it nests no
    /// DEF enum, so it has no ID constant of its own.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"TowerDetailResInfo")]
    public class TowerDetailResInfo : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<ItemsField> _items = new global::System.Collections.Generic.List<ItemsField>();
        /// <summary>
        /// Repeated field 1 of ItemsField entries; the list is never null, and entries read from
        /// the wire are appended in arrival order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ItemsField> items
        {
            get { return _items; }
        }
        /// <summary>
        /// Unknown fields met while reading a nested res_info are stored here, on the nested
        /// object, not in the extension object of the enclosing WarnDetailResp.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
