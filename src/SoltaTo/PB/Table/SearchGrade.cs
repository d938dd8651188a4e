/*
 * Defines the search grade table for protobuf-net: SearchGradeData holds rows as repeated field 1,
 * and each SearchGradePB row has an ID and six more ints tagged 2 to 7, all required. Both classes
 * keep unknown fields in an extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
  
    [Serializable, ProtoContract(Name = @"SearchGradeData")]
    public class SearchGradeData : IExtensible
    {
        /// <summary>
        /// Get-only, so protobuf-net adds decoded rows to this instance; an empty table writes
        /// nothing for tag 1.
        /// </summary>
        private readonly List<SearchGradePB> _searchGradePB = new List<SearchGradePB>();
        [ProtoMember(1, Name = @"searchGradePB", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SearchGradePB> searchGradePB
        {
            get { return _searchGradePB; }
        }

        /// <summary>
        /// Container-level unknown fields land here, apart from those of the rows.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    }

    [Serializable, ProtoContract(Name = @"SearchGradePB")]
    public class SearchGradePB : IExtensible
    {
        private int _ID;
        /// <summary>
        /// ID is required like every row member, so a 0 ID is still written: the key byte and a
        /// one-byte 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _MonsterMaxLv;
        /// <summary>
        /// The six level caps are independent ints; nothing here checks them against each other or
        /// against 0, so a negative value is kept and written as ten bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"MonsterMaxLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MonsterMaxLv
        {
            get { return _MonsterMaxLv; }
            set { _MonsterMaxLv = value; }
        }
        private int _CampsiteMaxLv;
        [ProtoMember(3, IsRequired = true, Name = @"CampsiteMaxLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CampsiteMaxLv
        {
            get { return _CampsiteMaxLv; }
            set { _CampsiteMaxLv = value; }
        }
        private int _FarmMaxLv;
        [ProtoMember(4, IsRequired = true, Name = @"FarmMaxLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int FarmMaxLv
        {
            get { return _FarmMaxLv; }
            set { _FarmMaxLv = value; }
        }
        private int _WoodMaxLv;
        [ProtoMember(5, IsRequired = true, Name = @"WoodMaxLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int WoodMaxLv
        {
            get { return _WoodMaxLv; }
            set { _WoodMaxLv = value; }
        }
        private int _IronMaxLv;
        [ProtoMember(6, IsRequired = true, Name = @"IronMaxLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int IronMaxLv
        {
            get { return _IronMaxLv; }
            set { _IronMaxLv = value; }
        }
        private int _SilverMaxLv;
        [ProtoMember(7, IsRequired = true, Name = @"SilverMaxLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SilverMaxLv
        {
            get { return _SilverMaxLv; }
            set { _SilverMaxLv = value; }
        }
        /// <summary>
        /// Kept per row, so unknown tags read into one row are written back only with that row.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
