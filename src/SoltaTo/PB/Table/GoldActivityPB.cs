/*
 * Describes one gold activity row: an ID, a description, a Type code and two target ints on tags 1
 * to 5, plus a store for unknown fields. All five fields are required, so each is written even
 * when it is zero.
 */
using ProtoBuf;
using System;
using System.Xml.Serialization;

namespace SoltaTo.PB.Table
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"GoldActivityPB")]
    public partial class GoldActivityPB : IExtensible
    {

        private int _ID;
        /// <summary>
        /// Required with TwosComplement: the value is always emitted as a varint of its
        /// two's-complement bits, so 0 costs two bytes (key plus value) rather than none.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _Desc;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Desc", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Desc
        {
            get { return _Desc; }
            set { _Desc = value; }
        }

        private int _Type;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        private int _TargetNumber;
        /// <summary>
        /// TargetNumber and TargetPoint are independent ints; nothing in this class relates them or
        /// checks their range.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"TargetNumber", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int TargetNumber
        {
            get { return _TargetNumber; }
            set { _TargetNumber = value; }
        }

        private int _TargetPoint;
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"TargetPoint", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int TargetPoint
        {
            get { return _TargetPoint; }
            set { _TargetPoint = value; }
        }
        /// <summary>
        /// Keeps unknown tags so a read followed by a write does not lose them.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
}
