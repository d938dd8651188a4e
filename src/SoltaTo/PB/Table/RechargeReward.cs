/*
 * Defines the recharge reward table for protobuf-net: RechargeRewardData holds the rows as
 * repeated field 1, and each RechargeRewardPB row has seven required members tagged 1 to 7, mixing
 * ints and strings. Both classes carry an extension object so unknown fields round-trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{

    [Serializable, ProtoContract(Name = @"RechargeRewardData")]
    public class RechargeRewardData : IExtensible
    {
        /// <summary>
        /// Read-only reference, so callers add or remove rows on this same list; merging into an
        /// object that already has rows appends the decoded ones after them.
        /// </summary>
        private readonly List<RechargeRewardPB> _rechargeRewardPB = new List<RechargeRewardPB>();
        [ProtoMember(1, Name = @"rechargeRewardPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<RechargeRewardPB> rechargeRewardPB
        {
            get { return _rechargeRewardPB; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    }

    [Serializable, ProtoContract(Name = @"RechargeRewardPB")]
    public class RechargeRewardPB : IExtensible
    {
        private int _ID;
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _Icon;
        /// <summary>
        /// Strings are written as length-prefixed UTF-8 under their tag; tags 2 and 7 must stay
        /// fixed to keep existing data readable.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        private int _Recharge;
        [ProtoMember(3, IsRequired = true, Name = @"Recharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Recharge
        {
            get { return _Recharge; }
            set { _Recharge = value; }
        }
        private int _RewardGold;
        /// <summary>
        /// Recharge, RewardGold, Extra and Dou are plain ints; as with every TwosComplement member
        /// here, a negative value costs ten bytes on the wire.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"RewardGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardGold
        {
            get { return _RewardGold; }
            set { _RewardGold = value; }
        }
        private int _Extra;
        [ProtoMember(5, IsRequired = true, Name = @"Extra", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Extra
        {
            get { return _Extra; }
            set { _Extra = value; }
        }
        private int _Dou;
        [ProtoMember(6, IsRequired = true, Name = @"Dou", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Dou
        {
            get { return _Dou; }
            set { _Dou = value; }
        }
        private string _Key;
        [ProtoMember(7, IsRequired = true, Name = @"Key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
        /// <summary>
        /// Unknown fields read for a row are kept here.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    }
}
