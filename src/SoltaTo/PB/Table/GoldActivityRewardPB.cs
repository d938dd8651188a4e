/*
 * Describes one gold activity reward row: an ID, a name, a Type code, a description, two point
 * thresholds, a repeated list of ranking ints and an ItemList reward. Seven fields are required
 * and written even at their defaults. RequiredRanking is the only repeated member and, as a
 * repeated field, it is not required.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SoltaTo.PB.Table
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"GoldActivityRewardPB")]
    public partial class GoldActivityRewardPB : IExtensible
    {

        private int _ID;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _Name;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private int _Type;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        private string _Desc;
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Desc", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Desc
        {
            get { return _Desc; }
            set { _Desc = value; }
        }

        private int _RequiredPoint;
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"RequiredPoint", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int RequiredPoint
        {
            get { return _RequiredPoint; }
            set { _RequiredPoint = value; }
        }

        /// <summary>
        /// Repeated field 6 without IsPacked: each element goes out as its own tag-6 varint entry,
        /// so [1, 3] writes two entries. Decoding appends to this readonly list, so an absent field
        /// reads back as an empty list.
        /// </summary>
        private readonly List<int> _RequiredRanking = new List<int>();
        [ProtoBuf.ProtoMember(6, Name=@"RequiredRanking", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public List<int> RequiredRanking
        {
            get { return _RequiredRanking; }
        }

        private int _MinPoint;
        /// <summary>
        /// MinPoint is a separate field from RequiredPoint; this class does not compare them.
        /// </summary>
        [ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"MinPoint", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int MinPoint
        {
            get { return _MinPoint; }
            set { _MinPoint = value; }
        }

        private ItemList _Reward;
        /// <summary>
        /// ItemList is a nested message written length-delimited under tag 8; its own contract
        /// defines its layout.
        /// </summary>
        [ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Reward", DataFormat = ProtoBuf.DataFormat.Default)]
        public ItemList Reward
        {
            get { return _Reward; }
            set { _Reward = value; }
        }
        /// <summary>
        /// Keeps unknown tags for round-tripping.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
}
