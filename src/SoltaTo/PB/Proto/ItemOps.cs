/*
 * Declares protobuf-net message contracts for item use, item composing, object buffs, item pushes
 * and lion management. The classes hold no logic beyond property storage: protobuf-net reads and
 * writes each tagged property, so a class's shape is its wire format. Most classes come in
 * request/response pairs, such as ComposeItemReq with ComposeItemResp or LionRenameReq with
 * LionRenameRsp. The rest are standalone push messages that carry lists or changed values. Every
 * class keeps its own holder for fields it does not declare, plus a nested DEF enum whose lone ID
 * member gives that class a number no other class in this file uses.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using SoltaTo.PB.Proto;

namespace SoltaTo.PB.Proto {
    // ----------------- UseItemofTreasureGetItemsResp -----------------
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "UseItemofTreasureGetItemsResp")]
    public class UseItemofTreasureGetItemsResp : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Starts null and is filled only by the setter or by deserialization, so code that reads a
        /// locally built instance cannot assume a reward is present.
        /// </summary>
        private UserReward _userreward = null;
        /// <summary>
        /// Tag 1 is this field's wire identity, and changing it breaks compatibility with any peer
        /// using the same contract. IsRequired makes protobuf-net write the field even when it
        /// holds its default, instead of skipping it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "userreward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public UserReward userreward {
            get { return _userreward; }
            set { _userreward = value; }
        }

        /// <summary>
        /// Lazily created holder for fields whose tags this class does not declare. protobuf-net
        /// stores such fields here while deserializing and writes them back when serializing, so
        /// unknown data survives a read-then-write round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface member that protobuf-net calls. With createIfMissing false it returns
        /// the stored holder, which may be null. With true it allocates one and assigns it to
        /// extensionObject through the ref parameter, so later calls reuse the same holder.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Each class nests its own DEF enum with one ID member. The values across this file are
        /// all distinct: 736 here, then 737, 738, 741, 742, 748, 750, 777, 778 and 3600 to 3614.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 736)] ID = 736,
        }
    }

    // ----------------- ComposeItemReq -----------------
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ComposeItemReq")]
    public class ComposeItemReq : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Nested item payload for the compose request. Like every message-typed field in this
        /// file, it defaults to null rather than an empty instance.
        /// </summary>
        private ItemsField _iteminfo = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"iteminfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ItemsField iteminfo {
            get { return _iteminfo; }
            set { _iteminfo = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 737)] ID = 737,
        }
    }

    // ----------------- ComposeItemResp -----------------
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ComposeItemResp")]
    public class ComposeItemResp : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Same single-field layout as UseItemofTreasureGetItemsResp, with a UserReward at tag 1.
        /// The two responses are distinguished only by their class and DEF.ID, 738 against 736.
        /// </summary>
        private UserReward _userreward = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"userreward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public UserReward userreward {
            get { return _userreward; }
            set { _userreward = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 738)] ID = 738,
        }
    }

    // ----------------- UseItemOfGetBuffReq -----------------
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UseItemOfGetBuffReq")]
    public class UseItemOfGetBuffReq : global::ProtoBuf.IExtensible {
        /// <summary>
        /// TwosComplement encodes the int as a plain varint. An item_id of 300 takes two bytes
        /// after the tag, while any negative value is sign-extended and takes ten.
        /// </summary>
        private int _item_id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int item_id {
            get { return _item_id; }
            set { _item_id = value; }
        }

        /// <summary>
        /// All three fields of this request are required. A value of 0 is therefore still put on
        /// the wire rather than dropped as a default.
        /// </summary>
        private int _object_type = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"object_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int object_type {
            get { return _object_type; }
            set { _object_type = value; }
        }

        /// <summary>
        /// Tag 3 completes the request. Tags must stay 1, 2 and 3 for a peer to match item_id,
        /// object_type and object_id to the same properties.
        /// </summary>
        private int _object_id = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"object_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int object_id {
            get { return _object_id; }
            set { _object_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 741)] ID = 741,
        }
    }

    // ----------------- UseItemOfGetBuffResp -----------------
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UseItemOfGetBuffResp")]
    public class UseItemOfGetBuffResp : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Third response in this file that carries only a UserReward at tag 1. Its reward starts
        /// null until assigned or read.
        /// </summary>
        private UserReward _userreward = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"userreward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public UserReward userreward {
            get { return _userreward; }
            set { _userreward = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 742)] ID = 742,
        }
    }

    // ----------------- AddObjectBuffPush -----------------
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AddObjectBuffPush")]
    public class AddObjectBuffPush : global::ProtoBuf.IExtensible {
        /// <summary>
        /// A readonly field behind a get-only property: callers add BuffItem entries rather than
        /// replace the list. protobuf-net fills it by appending, so deserializing into an instance
        /// that already has entries merges rather than replaces. An empty list writes nothing for
        /// tag 1.
        /// </summary>
        private readonly System.Collections.Generic.List<BuffItem> _buff = new System.Collections.Generic.List<BuffItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<BuffItem> buff => _buff;

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 748)] ID = 748,
        }
    }

    // ----------------- UpdateObjectBuffPush -----------------
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UpdateObjectBuffPush")]
    public class UpdateObjectBuffPush : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Same list shape as AddObjectBuffPush but named buffs. Both use tag 1 with BuffItem
        /// entries, so their bytes look alike and only the class used to read them tells them
        /// apart.
        /// </summary>
        private readonly System.Collections.Generic.List<BuffItem> _buffs = new System.Collections.Generic.List<BuffItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"buffs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<BuffItem> buffs => _buffs;

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 750)] ID = 750,
        }
    }

    // ----------------- UpdateIncItemPush -----------------
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UpdateIncItemPush")]
    public class UpdateIncItemPush : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Repeated ItemsField entries. Each entry is written as its own length-delimited tag-1
        /// record, so three items produce three tag-1 records in list order.
        /// </summary>
        private readonly System.Collections.Generic.List<ItemsField> _items = new System.Collections.Generic.List<ItemsField>();
        [global::ProtoBuf.ProtoMember(1, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<ItemsField> items => _items;

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 777)] ID = 777,
        }
    }

    // ----------------- UpdateItemPush -----------------
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UpdateItemPush")]
    public class UpdateItemPush : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Layout is identical to UpdateIncItemPush; only the class and DEF.ID, 778 against 777,
        /// separate them.
        /// </summary>
        private readonly System.Collections.Generic.List<ItemsField> _items = new System.Collections.Generic.List<ItemsField>();
        [global::ProtoBuf.ProtoMember(1, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<ItemsField> items => _items;

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 778)] ID = 778,
        }
    }

    // ----------------- LionListReq -----------------
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LionListReq")]
    public class LionListReq : global::ProtoBuf.IExtensible {
        /// <summary>
        /// LionListReq declares no fields. A serialized instance is empty unless its extension
        /// holder kept unknown fields from an earlier read.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3600)] ID = 3600,
        }
    }

    // ----------------- LionListRsp -----------------
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LionListRsp")]
    public class LionListRsp : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Repeated LionInfo at tag 1, filled by appending. An instance reused for a second read
        /// needs its list cleared first, or the old lions remain alongside the new ones.
        /// </summary>
        private readonly System.Collections.Generic.List<LionInfo> _lion_list = new System.Collections.Generic.List<LionInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"lion_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<LionInfo> lion_list => _lion_list;

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3601)] ID = 3601,
        }
    }

    // ----------------- LionRenameReq -----------------
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LionRenameReq")]
    public class LionRenameReq : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Required varint at tag 1. A lion_id of 0 is still written, so a receiver sees an
        /// explicit 0 rather than a missing field.
        /// </summary>
        private int _lion_id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"lion_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lion_id {
            get { return _lion_id; }
            set { _lion_id = value; }
        }

        /// <summary>
        /// Unlike the int fields, which default to 0, this string defaults to null. It is required,
        /// so it should be set before the request is serialized.
        /// </summary>
        private string _name = default(string);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name {
            get { return _name; }
            set { _name = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3602)] ID = 3602,
        }
    }

    // ----------------- LionRenameRsp -----------------
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LionRenameRsp")]
    public class LionRenameRsp : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The response repeats the request's two fields under the same tags. LionRenameReq and
        /// LionRenameRsp therefore share one wire layout and differ only by DEF.ID, 3602 against
        /// 3603.
        /// </summary>
        private int _lion_id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"lion_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lion_id {
            get { return _lion_id; }
            set { _lion_id = value; }
        }

        private string _name = default(string);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name {
            get { return _name; }
            set { _name = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3603)] ID = 3603,
        }
    }

    // ----------------- LionUpgradeSkillReq -----------------
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LionUpgradeSkillReq")]
    public class LionUpgradeSkillReq : global::ProtoBuf.IExtensible {
        /// <summary>
        /// lion_id, skill_id and level use tags 1 to 3 in both LionUpgradeSkillReq and
        /// LionUpgradeSkillRsp, giving the pair identical wire layouts.
        /// </summary>
        private int _lion_id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"lion_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lion_id {
            get { return _lion_id; }
            set { _lion_id = value; }
        }

        private int _skill_id = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skill_id {
            get { return _skill_id; }
            set { _skill_id = value; }
        }

        /// <summary>
        /// Required, so a level of 0 is encoded as tag 3 followed by a single zero byte rather than
        /// left out.
        /// </summary>
        private int _level = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level {
            get { return _level; }
            set { _level = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3604)] ID = 3604,
        }
    }

    // ----------------- LionUpgradeSkillRsp -----------------
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LionUpgradeSkillRsp")]
    public class LionUpgradeSkillRsp : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Mirrors the request field for field. Any tag change has to be made in both classes to
        /// keep them aligned.
        /// </summary>
        private int _lion_id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"lion_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lion_id {
            get { return _lion_id; }
            set { _lion_id = value; }
        }

        private int _skill_id = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skill_id {
            get { return _skill_id; }
            set { _skill_id = value; }
        }

        private int _level = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level {
            get { return _level; }
            set { _level = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3605)] ID = 3605,
        }
    }

    // ----------------- LionResetSkillReq -----------------
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LionResetSkillReq")]
    public class LionResetSkillReq : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Only lion_id is required in the reset pair; skill_id below follows the optional rule.
        /// </summary>
        private int _lion_id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"lion_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lion_id {
            get { return _lion_id; }
            set { _lion_id = value; }
        }

        /// <summary>
        /// Optional here: with IsRequired false and DefaultValue 0, protobuf-net skips the field
        /// when it is 0. A reader that finds no tag 2 leaves the field at its initial 0, so an
        /// unset value and an explicit 0 cannot be told apart.
        /// </summary>
        private int _skill_id = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int skill_id {
            get { return _skill_id; }
            set { _skill_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3606)] ID = 3606,
        }
    }

    // ----------------- LionResetSkillRsp -----------------
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LionResetSkillRsp")]
    public class LionResetSkillRsp : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Same lion_id at tag 1 as the reset request, written even when 0.
        /// </summary>
        private int _lion_id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"lion_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lion_id {
            get { return _lion_id; }
            set { _lion_id = value; }
        }

        /// <summary>
        /// Same optional rule as in the request. A skill_id of 0 is omitted; 5 is written as tag 2
        /// followed by one varint byte.
        /// </summary>
        private int _skill_id = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int skill_id {
            get { return _skill_id; }
            set { _skill_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3607)] ID = 3607,
        }
    }

    // ----------------- LionInfoChangePush -----------------
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LionInfoChangePush")]
    public class LionInfoChangePush : global::ProtoBuf.IExtensible {
        /// <summary>
        /// This push mixes required and optional fields. Tags run 1 to 9 and then jump to 11 for
        /// character_id, so a tag 10 field sent by a peer lands in the extension holder instead of
        /// a property.
        /// </summary>
        private int _lion_id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"lion_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lion_id {
            get { return _lion_id; }
            set { _lion_id = value; }
        }

        /// <summary>
        /// Required level at tag 2. It is sent on every push, even when unchanged or 0.
        /// </summary>
        private int _level = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// Required exp at tag 3, encoded as a plain varint like the other ints here.
        /// </summary>
        private int _exp = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp {
            get { return _exp; }
            set { _exp = value; }
        }

        /// <summary>
        /// goodness is optional with default 0, while the neighbouring badness is required. A
        /// goodness of 0 is therefore left off the wire, but a badness of 0 is written.
        /// </summary>
        private int _goodness = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"goodness", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int goodness {
            get { return _goodness; }
            set { _goodness = value; }
        }

        /// <summary>
        /// Required despite sitting between optional fields. Its presence on the wire does not
        /// depend on its value.
        /// </summary>
        private int _badness = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"badness", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int badness {
            get { return _badness; }
            set { _badness = value; }
        }

        /// <summary>
        /// Required string that defaults to null like the name fields of the rename pair.
        /// </summary>
        private string _name = default(string);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Required count at tag 7. Negative values would cost ten bytes under TwosComplement.
        /// </summary>
        private int _free_times = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"free_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int free_times {
            get { return _free_times; }
            set { _free_times = value; }
        }

        /// <summary>
        /// Optional with default 0: a where of 0 is omitted and reads back as 0, the same as never
        /// being sent.
        /// </summary>
        private int _where = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"where", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int where {
            get { return _where; }
            set { _where = value; }
        }

        /// <summary>
        /// Same optional rule as where and goodness. A power of 0 is indistinguishable from absent.
        /// </summary>
        private int _power = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int power {
            get { return _power; }
            set { _power = value; }
        }

        /// <summary>
        /// Required at tag 11, after the gap at 10. The tag, not the declaration order, decides how
        /// this field is matched when reading.
        /// </summary>
        private int _character_id = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"character_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int character_id {
            get { return _character_id; }
            set { _character_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3608)] ID = 3608,
        }
    }

    // ----------------- LionUseFreeExpReq -----------------
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LionUseFreeExpReq")]
    public class LionUseFreeExpReq : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The request's only field. A serialized instance is the tag plus the lion_id varint, and
        /// nothing more unless the extension holder holds data.
        /// </summary>
        private int _lion_id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"lion_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lion_id {
            get { return _lion_id; }
            set { _lion_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3610)] ID = 3610,
        }
    }

    // ----------------- LionUseFreeExpResp -----------------
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LionUseFreeExpResp")]
    public class LionUseFreeExpResp : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The response's only field, and it is required, so an add_exp of 0 is still encoded.
        /// </summary>
        private int _add_exp = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"add_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int add_exp {
            get { return _add_exp; }
            set { _add_exp = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3611)] ID = 3611,
        }
    }

    // ----------------- LionSkillInfoChangePush -----------------
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LionSkillInfoChangePush")]
    public class LionSkillInfoChangePush : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Required lion_id at tag 1, followed by the nested skill message at tag 2.
        /// </summary>
        private int _lion_id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"lion_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lion_id {
            get { return _lion_id; }
            set { _lion_id = value; }
        }

        /// <summary>
        /// Required nested message that, like the other message references, starts null until
        /// assigned or read.
        /// </summary>
        private LionSkillInfo _skill_info = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"skill_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public LionSkillInfo skill_info {
            get { return _skill_info; }
            set { _skill_info = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF {
            /// <summary>
            /// 3609 falls between LionInfoChangePush at 3608 and LionUseFreeExpReq at 3610. This
            /// class is declared after LionUseFreeExpResp at 3611, so declaration order here does
            /// not follow the numbers.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3609)] ID = 3609,
        }
    }

    // ----------------- LionUpgradePush -----------------
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LionUpgradePush")]
    public class LionUpgradePush : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Both fields of this push are required, so each push carries a lion_id and a level even
        /// when either is 0.
        /// </summary>
        private int _lion_id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"lion_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lion_id {
            get { return _lion_id; }
            set { _lion_id = value; }
        }

        private int _level = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level {
            get { return _level; }
            set { _level = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3612)] ID = 3612,
        }
    }

    // ----------------- LionAttrReq -----------------
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LionAttrReq")]
    public class LionAttrReq : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The request carries only player_id, a required varint at tag 1.
        /// </summary>
        private int _player_id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int player_id {
            get { return _player_id; }
            set { _player_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3613)] ID = 3613,
        }
    }

    // ----------------- LionAttrResp -----------------
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LionAttrResp")]
    public class LionAttrResp : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Required character_id at tag 1, written before the two attribute lists.
        /// </summary>
        private int _character_id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"character_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int character_id {
            get { return _character_id; }
            set { _character_id = value; }
        }

        /// <summary>
        /// Two separate AttrKV lists sit at tags 2 and 3. Because entries in both lists have the
        /// same type, the tag alone tells a reader which list each entry belongs to, so swapping
        /// the tags would swap the lists' contents.
        /// </summary>
        private readonly System.Collections.Generic.List<AttrKV> _battle_attrs = new System.Collections.Generic.List<AttrKV>();
        [global::ProtoBuf.ProtoMember(2, Name = @"battle_attrs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<AttrKV> battle_attrs {
            get { return _battle_attrs; }
        }

        /// <summary>
        /// Like battle_attrs, this list is readonly and fills by appending. An instance reused for
        /// a second read keeps the first read's entries unless cleared.
        /// </summary>
        private readonly System.Collections.Generic.List<AttrKV> _common_attrs = new System.Collections.Generic.List<AttrKV>();
        [global::ProtoBuf.ProtoMember(3, Name = @"common_attrs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<AttrKV> common_attrs {
            get { return _common_attrs; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF {
            /// <summary>
            /// 3614 is the highest ID in this file and closes the range that starts at 3600 with
            /// LionListReq.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3614)] ID = 3614,
        }
    }
}
