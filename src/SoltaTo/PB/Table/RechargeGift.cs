/*
 * Holds a recharge gift table for protobuf-net: RechargeGiftData carries the rows as repeated
 * field 1, and each RechargeGiftPB row holds fifteen required values tagged 1 to 15. Reading fills
 * the container's list in place, one row per encoded entry. Each class keeps unknown fields in its
 * own extension object so they are written back unchanged.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{

    [Serializable, ProtoContract(Name = @"RechargeGiftData")]
    public class RechargeGiftData : IExtensible
    {
        /// <summary>
        /// The list is created once and has no setter, so protobuf-net adds decoded rows to this
        /// instance. An empty list writes no bytes, and reading a stream with no rows leaves it
        /// empty rather than null.
        /// </summary>
        private readonly List<RechargeGiftPB> _rechargeGiftPB = new List<RechargeGiftPB>();
        [ProtoMember(1, Name = @"rechargeGiftPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<RechargeGiftPB> rechargeGiftPB
        {
            get { return _rechargeGiftPB; }
        }

        /// <summary>
        /// Created only when the serializer asks with createIfMissing true, so it stays null until
        /// a tag with no matching ProtoMember is read.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    }

    [Serializable, ProtoContract(Name = @"RechargeGiftPB")]
    public class RechargeGiftPB : IExtensible
    {
        private int _ID;
        /// <summary>
        /// TwosComplement writes the int as a plain varint: 1 takes one byte but -1 takes ten,
        /// because negative values are sign-extended to 64 bits.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private int _ChildId;
        [ProtoMember(2, IsRequired = true, Name = @"ChildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ChildId
        {
            get { return _ChildId; }
            set { _ChildId = value; }
        }

        private int _ImageId;
        [ProtoMember(3, IsRequired = true, Name = @"ImageId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ImageId
        {
            get { return _ImageId; }
            set { _ImageId = value; }
        }
        private string _GiftName;
        /// <summary>
        /// Strings are written as length-prefixed UTF-8 bytes under their tag.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"GiftName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string GiftName
        {
            get { return _GiftName; }
            set { _GiftName = value; }
        }
        /// <summary>
        /// Every int member uses the same TwosComplement format, so switching one to ZigZag would
        /// change its bytes and break reading data written before.
        /// </summary>
        private int _Num;
        [ProtoMember(5, IsRequired = true, Name = @"Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Num
        {
            get { return _Num; }
            set { _Num = value; }
        }
        private int _Time;
        [ProtoMember(6, IsRequired = true, Name = @"Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Time
        {
            get { return _Time; }
            set { _Time = value; }
        }
        private int _Discount;
        [ProtoMember(7, IsRequired = true, Name = @"Discount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Discount
        {
            get { return _Discount; }
            set { _Discount = value; }
        }
        private int _GetGold;
        [ProtoMember(8, IsRequired = true, Name = @"GetGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int GetGold
        {
            get { return _GetGold; }
            set { _GetGold = value; }
        }
        private int _ValueGold;
        [ProtoMember(9, IsRequired = true, Name = @"ValueGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ValueGold
        {
            get { return _ValueGold; }
            set { _ValueGold = value; }
        }
        private string _GiftNote;
        [ProtoMember(10, IsRequired = true, Name = @"GiftNote", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string GiftNote
        {
            get { return _GiftNote; }
            set { _GiftNote = value; }
        }
        private string _GiftReward;
        [ProtoMember(11, IsRequired = true, Name = @"GiftReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string GiftReward
        {
            get { return _GiftReward; }
            set { _GiftReward = value; }
        }
        private string _RewardShow;
        [ProtoMember(12, IsRequired = true, Name = @"RewardShow", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string RewardShow
        {
            get { return _RewardShow; }
            set { _RewardShow = value; }
        }
        private int _OriginalPrice;
        /// <summary>
        /// OriginalPrice and CurrentPrice are separate tags, 13 and 14; nothing in this class ties
        /// them to Discount at tag 7 or checks one against the other.
        /// </summary>
        [ProtoMember(13, IsRequired = true, Name = @"OriginalPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int OriginalPrice
        {
            get { return _OriginalPrice; }
            set { _OriginalPrice = value; }
        }
        private int _CurrentPrice;
        [ProtoMember(14, IsRequired = true, Name = @"CurrentPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CurrentPrice
        {
            get { return _CurrentPrice; }
            set { _CurrentPrice = value; }
        }
        private int _GiftChain;
        [ProtoMember(15, IsRequired = true, Name = @"GiftChain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int GiftChain
        {
            get { return _GiftChain; }
            set { _GiftChain = value; }
        }
        /// <summary>
        /// Each row has its own extension store, so unknown fields read inside one row are written
        /// back with that row, not with the container.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    }
}
