/*
 * Defines the recon item table for protobuf-net: ReconItemData holds rows as repeated field 1, and
 * each ReconItemPB row holds sixteen required int members tagged 1 to 16. There are no strings or
 * nested messages, so every declared field is a varint. Both classes keep unknown fields in an
 * extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
  
    [Serializable, ProtoContract(Name = @"ReconItemData")]
    public class ReconItemData : IExtensible
    {
        /// <summary>
        /// Get-only list: decoding fills this instance, and each row is written as its own
        /// length-delimited entry under tag 1. The order of rows in the list is the order they come
        /// back.
        /// </summary>
        private readonly List<ReconItemPB> _reconItemPB = new List<ReconItemPB>();
        [ProtoMember(1, Name = @"reconItemPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ReconItemPB> reconItemPB
        {
            get { return _reconItemPB; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    }

    [Serializable, ProtoContract(Name = @"ReconItemPB")]
    public class ReconItemPB : IExtensible
    {
        private int _ID;
        /// <summary>
        /// Every member is required, so each row writes all sixteen tags even when values are 0.
        /// Tags 1 to 15 need a one-byte key and tag 16 needs two, so a row whose values all lie
        /// between 0 and 127 takes 33 bytes: 15 + 2 for keys plus 16 one-byte values.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _Lv;
        [ProtoMember(2, IsRequired = true, Name = @"Lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Lv
        {
            get { return _Lv; }
            set { _Lv = value; }
        }
        private int _WallHp;
        [ProtoMember(3, IsRequired = true, Name = @"WallHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int WallHp
        {
            get { return _WallHp; }
            set { _WallHp = value; }
        }
        private int _ResourceNum;
        [ProtoMember(4, IsRequired = true, Name = @"ResourceNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ResourceNum
        {
            get { return _ResourceNum; }
            set { _ResourceNum = value; }
        }
        private int _TrapNum;
        [ProtoMember(5, IsRequired = true, Name = @"TrapNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int TrapNum
        {
            get { return _TrapNum; }
            set { _TrapNum = value; }
        }
        private int _TrapInfo;
        /// <summary>
        /// TrapInfo is stored as a single int, not a list, whatever TrapNum holds; the schema keeps
        /// no link between the two.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = @"TrapInfo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int TrapInfo
        {
            get { return _TrapInfo; }
            set { _TrapInfo = value; }
        }
        private int _SoldierNum;
        [ProtoMember(7, IsRequired = true, Name = @"SoldierNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SoldierNum
        {
            get { return _SoldierNum; }
            set { _SoldierNum = value; }
        }
        private int _SoldierInfo;
        [ProtoMember(8, IsRequired = true, Name = @"SoldierInfo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SoldierInfo
        {
            get { return _SoldierInfo; }
            set { _SoldierInfo = value; }
        }
        private int _PlayerLv;
        [ProtoMember(9, IsRequired = true, Name = @"PlayerLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PlayerLv
        {
            get { return _PlayerLv; }
            set { _PlayerLv = value; }
        }
        private int _PetLv;
        [ProtoMember(10, IsRequired = true, Name = @"PetLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PetLv
        {
            get { return _PetLv; }
            set { _PetLv = value; }
        }
        private int _Aids;
        [ProtoMember(11, IsRequired = true, Name = @"Aids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Aids
        {
            get { return _Aids; }
            set { _Aids = value; }
        }
        private int _AidsInfo;
        [ProtoMember(12, IsRequired = true, Name = @"AidsInfo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int AidsInfo
        {
            get { return _AidsInfo; }
            set { _AidsInfo = value; }
        }
        private int _HeroAttr;
        /// <summary>
        /// HeroAttr through PetAttr are plain ints like the rest; a negative value is written as
        /// ten bytes under TwosComplement.
        /// </summary>
        [ProtoMember(13, IsRequired = true, Name = @"HeroAttr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int HeroAttr
        {
            get { return _HeroAttr; }
            set { _HeroAttr = value; }
        }
        private int _ScieAttr;
        [ProtoMember(14, IsRequired = true, Name = @"ScieAttr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ScieAttr
        {
            get { return _ScieAttr; }
            set { _ScieAttr = value; }
        }
        private int _EquipAttr;
        [ProtoMember(15, IsRequired = true, Name = @"EquipAttr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int EquipAttr
        {
            get { return _EquipAttr; }
            set { _EquipAttr = value; }
        }
        private int _PetAttr;
        /// <summary>
        /// Tag 16 is the first tag past 15, so its key takes two bytes instead of one. Fields added
        /// later from tag 17 on reach older readers of this class as unknown tags, which go to the
        /// extension object.
        /// </summary>
        [ProtoMember(16, IsRequired = true, Name = @"PetAttr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PetAttr
        {
            get { return _PetAttr; }
            set { _PetAttr = value; }
        }
        /// <summary>
        /// Holds any tag this class does not declare, so writing a row back emits those fields too.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    }
}
