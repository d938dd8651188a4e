/*
 * Defines protobuf-net message contracts for soldier queues: training soldiers in a building,
 * training at once, cancelling and finishing training, speeding it up with items, healing
 * soldiers, listing all soldiers and demobilizing them. Most requests name the building by
 * build_id. Some add a soldier id and count, an at-once flag, items to spend or soldier lists.
 * Responses return SoldierInfo, a Reward, a last_time value or soldier lists. Each DEF enum holds
 * an ID from 5100 to 5121, with each request on an even number and its response on the next odd
 * one. Only tag numbers travel in the binary encoding, so Name strings and property names can
 * change without affecting the wire, but tags cannot.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace SoltaTo.PB.Proto
{
    /// <summary>
    /// All four fields are required, so build_id, soldier_id, num and IsAtOnce are always written,
    /// including a num of 0 or an IsAtOnce of false.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"CreateSoldierReq")]
    public class CreateSoldierReq : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 5100)]
            ID = 5100
        }

        private int _build_id;
        [ProtoMember(1, IsRequired = true, Name = @"build_id", DataFormat = DataFormat.TwosComplement)]
        public int build_id
        {
            get { return _build_id; }
            set { _build_id = value; }
        }
        private int _soldier_id;
        [ProtoMember(2, IsRequired = true, Name = @"soldier_id", DataFormat = DataFormat.TwosComplement)]
        public int soldier_id
        {
            get { return _soldier_id; }
            set { _soldier_id = value; }
        }
        private int _num;
        /// <summary>
        /// The count is a signed varint without zigzag: 5 costs one byte, while a negative count
        /// costs ten. Nothing in this contract rejects zero or negative counts.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        /// <summary>
        /// A bool is encoded as a one-byte varint holding 0 or 1, and being required it is sent
        /// even when false.
        /// </summary>
        private bool _IsAtOnce;
        [ProtoMember(4, IsRequired = true, Name = @"IsAtOnce", DataFormat = DataFormat.Default)]
        public bool IsAtOnce
        {
            get { return _IsAtOnce; }
            set { _IsAtOnce = value; }
        }
        /// <summary>
        /// Keeps fields with undeclared tags so they survive a decode and re-encode. It is only
        /// allocated when GetExtensionObject is called with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Both members are optional. A null member is simply not written and reads back as null, so a
    /// receiver must expect either soldierInfo, reward, both or neither.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"CreateSoldierResp")]
    public class CreateSoldierResp : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 5101)]
            ID = 5101
        }

        private SoldierInfo _soldierInfo;
        [ProtoMember(1, IsRequired = false, Name = @"soldierInfo", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SoldierInfo soldierInfo
        {
            get { return _soldierInfo; }
            set { _soldierInfo = value; }
        }
        private Reward _reward;
        [ProtoMember(2, IsRequired = false, Name = @"reward", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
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
    [ProtoContract(Name = @"BuildTrainSoldierInfoReq")]
    public class BuildTrainSoldierInfoReq : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 5102)]
            ID = 5102
        }

        private int _build_id;
        [ProtoMember(1, IsRequired = true, Name = @"build_id", DataFormat = DataFormat.TwosComplement)]
        public int build_id
        {
            get { return _build_id; }
            set { _build_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Unlike CreateSoldierResp, the soldierInfo here is marked required, and it is the message's
    /// only content.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"BuildTrainSoldierInfoResp")]
    public class BuildTrainSoldierInfoResp : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 5103)]
            ID = 5103
        }

        private SoldierInfo _soldierInfo;
        [ProtoMember(1, IsRequired = true, Name = @"soldierInfo", DataFormat = DataFormat.Default)]
        public SoldierInfo soldierInfo
        {
            get { return _soldierInfo; }
            set { _soldierInfo = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds only the building; its response returns an optional reward.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"TrainAtOnceReq")]
    public class TrainAtOnceReq : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 5104)]
            ID = 5104
        }

        private int _build_id;
        [ProtoMember(1, IsRequired = true, Name = @"build_id", DataFormat = DataFormat.TwosComplement)]
        public int build_id
        {
            get { return _build_id; }
            set { _build_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"TrainAtOnceResp")]
    public class TrainAtOnceResp : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 5105)]
            ID = 5105
        }

        private Reward _reward;
        /// <summary>
        /// Optional with a null default, so a response without a reward decodes with reward left
        /// null rather than an empty Reward.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"reward", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Reward reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Cancel uses the same fields as the at-once pair (a build_id request and an optional-reward
    /// response). Only the DEF IDs 5106/5107, versus 5104/5105, tell the two apart.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"CancelTrainReq")]
    public class CancelTrainReq : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 5106)]
            ID = 5106
        }

        private int _build_id;
        [ProtoMember(1, IsRequired = true, Name = @"build_id", DataFormat = DataFormat.TwosComplement)]
        public int build_id
        {
            get { return _build_id; }
            set { _build_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"CancelTrainResp")]
    public class CancelTrainResp : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 5107)]
            ID = 5107
        }

        private Reward _reward;
        [ProtoMember(1, IsRequired = false, Name = @"reward", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Reward reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has no fields of its own, so it encodes to zero bytes unless extension data was kept. Its
    /// meaning comes from its DEF ID alone.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"QueryAllSoldierReq")]
    public class QueryAllSoldierReq : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 5108)]
            ID = 5108
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"QueryAllSoldierResp")]
    public class QueryAllSoldierResp : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 5109)]
            ID = 5109
        }

        /// <summary>
        /// Read-only list filled in place on decode. Merging a second message into an existing
        /// instance appends soldiers rather than replacing them, and an empty list is not written
        /// at all.
        /// </summary>
        private readonly List<SoldierInfo> _InCitySoldires = new List<SoldierInfo>();
        [ProtoMember(1, Name = @"InCitySoldires", DataFormat = DataFormat.Default)]
        public List<SoldierInfo> InCitySoldires
        {
            get { return _InCitySoldires; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Mixes required scalars (build_id under tag 1, isAtOnce under tag 3) with a repeated
    /// SoldierInfo list under tag 2. The list may be empty, in which case only the two scalars go
    /// on the wire.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"HealSoldierReq")]
    public class HealSoldierReq : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 5110)]
            ID = 5110
        }

        private int _build_id;
        [ProtoMember(1, IsRequired = true, Name = @"build_id", DataFormat = DataFormat.TwosComplement)]
        public int build_id
        {
            get { return _build_id; }
            set { _build_id = value; }
        }
        private readonly List<SoldierInfo> _InHospitalSoldires = new List<SoldierInfo>();
        [ProtoMember(2, Name = @"InHospitalSoldires", DataFormat = DataFormat.Default)]
        public List<SoldierInfo> InHospitalSoldires
        {
            get { return _InHospitalSoldires; }
        }
        private bool _isAtOnce;
        [ProtoMember(3, IsRequired = true, Name = @"isAtOnce", DataFormat = DataFormat.Default)]
        public bool isAtOnce
        {
            get { return _isAtOnce; }
            set { _isAtOnce = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"HealSoldierResp")]
    public class HealSoldierResp : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 5111)]
            ID = 5111
        }

        /// <summary>
        /// Optional with a default of 0: a last_time of 120 is written as tag 1 plus its varint,
        /// but 0 is skipped. An absent field reads back as 0, so a receiver cannot tell 0 from not
        /// sent.
        /// </summary>
        private int _last_time;
        [ProtoMember(1, IsRequired = false, Name = @"last_time", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int last_time
        {
            get { return _last_time; }
            set { _last_time = value; }
        }
        /// <summary>
        /// Optional reward, read back as null when the sender leaves it out; it can arrive with or
        /// without last_time.
        /// </summary>
        private Reward _reward;
        [ProtoMember(2, IsRequired = false, Name = @"reward", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Reward reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Like the train-at-once request, it names only the building, and its response holds just an
    /// optional reward.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"HealSoldierAtOnceReq")]
    public class HealSoldierAtOnceReq : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 5112)]
            ID = 5112
        }

        private int _build_id;
        [ProtoMember(1, IsRequired = true, Name = @"build_id", DataFormat = DataFormat.TwosComplement)]
        public int build_id
        {
            get { return _build_id; }
            set { _build_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"HealSoldierAtOnceResp")]
    public class HealSoldierAtOnceResp : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 5113)]
            ID = 5113
        }

        private Reward _reward;
        [ProtoMember(1, IsRequired = false, Name = @"reward", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Reward reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Sends the building and the items to spend. Each ItemsField in the list becomes its own tag-2
    /// entry, and an empty list adds nothing to the message.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"UseItemofSpeedUpTrainingSoldiersReq")]
    public class UseItemofSpeedUpTrainingSoldiersReq : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 5114)]
            ID = 5114
        }

        private int _build_id;
        [ProtoMember(1, IsRequired = true, Name = @"build_id", DataFormat = DataFormat.TwosComplement)]
        public int build_id
        {
            get { return _build_id; }
            set { _build_id = value; }
        }
        private readonly List<ItemsField> _iteminfo = new List<ItemsField>();
        [ProtoMember(2, Name = @"iteminfo", DataFormat = DataFormat.Default)]
        public List<ItemsField> iteminfo
        {
            get { return _iteminfo; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"UseItemofSpeedUpTrainingSoldiersResp")]
    public class UseItemofSpeedUpTrainingSoldiersResp : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 5115)]
            ID = 5115
        }

        /// <summary>
        /// Unlike HealSoldierResp, last_time here is required, so a value of 0 is written
        /// explicitly instead of being dropped.
        /// </summary>
        private int _last_time;
        [ProtoMember(1, IsRequired = true, Name = @"last_time", DataFormat = DataFormat.TwosComplement)]
        public int last_time
        {
            get { return _last_time; }
            set { _last_time = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has the same shape as the training speed-up pair (build_id plus an item list, answered by a
    /// required last_time). Only DEF IDs 5116/5117, versus 5114/5115, distinguish them.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"UseItemofSpeedUpHealingSolidersReq")]
    public class UseItemofSpeedUpHealingSolidersReq : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 5116)]
            ID = 5116
        }

        private int _build_id;
        [ProtoMember(1, IsRequired = true, Name = @"build_id", DataFormat = DataFormat.TwosComplement)]
        public int build_id
        {
            get { return _build_id; }
            set { _build_id = value; }
        }
        private readonly List<ItemsField> _iteminfo = new List<ItemsField>();
        [ProtoMember(2, Name = @"iteminfo", DataFormat = DataFormat.Default)]
        public List<ItemsField> iteminfo
        {
            get { return _iteminfo; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"UseItemofSpeedUpHealingSolidersResp")]
    public class UseItemofSpeedUpHealingSolidersResp : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 5117)]
            ID = 5117
        }

        private int _last_time;
        [ProtoMember(1, IsRequired = true, Name = @"last_time", DataFormat = DataFormat.TwosComplement)]
        public int last_time
        {
            get { return _last_time; }
            set { _last_time = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Names the building only; its response returns a required SoldierInfo, the same shape as
    /// BuildTrainSoldierInfoResp but under ID 5119.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"FinishTrainSoldierReq")]
    public class FinishTrainSoldierReq : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 5118)]
            ID = 5118
        }

        private int _build_id;
        [ProtoMember(1, IsRequired = true, Name = @"build_id", DataFormat = DataFormat.TwosComplement)]
        public int build_id
        {
            get { return _build_id; }
            set { _build_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"FinishTrainSoldierResp")]
    public class FinishTrainSoldierResp : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 5119)]
            ID = 5119
        }

        private SoldierInfo _soldierInfo;
        [ProtoMember(1, IsRequired = true, Name = @"soldierInfo", DataFormat = DataFormat.Default)]
        public SoldierInfo soldierInfo
        {
            get { return _soldierInfo; }
            set { _soldierInfo = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"DemobilizedSoldiersReq")]
    public class DemobilizedSoldiersReq : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 5120)]
            ID = 5120
        }

        /// <summary>
        /// This list uses tag 2 and the class declares no tag 1. A peer must encode it under tag 2,
        /// because renumbering it would make existing messages decode with the list empty and the
        /// entries held as extension data.
        /// </summary>
        private readonly List<SoldierInfo> _soldierInfo = new List<SoldierInfo>();
        [ProtoMember(2, Name = @"soldierInfo", DataFormat = DataFormat.Default)]
        public List<SoldierInfo> soldierInfo
        {
            get { return _soldierInfo; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"DemobilizedSoldiersResp")]
    public class DemobilizedSoldiersResp : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 5121)]
            ID = 5121
        }

        /// <summary>
        /// Read-only list appended to on decode. An empty list is not written, so a response with
        /// no soldiers encodes to zero bytes apart from any extension data.
        /// </summary>
        private readonly List<SoldierInfo> _balanceSoldierInfo = new List<SoldierInfo>();
        [ProtoMember(1, Name = @"balanceSoldierInfo", DataFormat = DataFormat.Default)]
        public List<SoldierInfo> balanceSoldierInfo
        {
            get { return _balanceSoldierInfo; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
