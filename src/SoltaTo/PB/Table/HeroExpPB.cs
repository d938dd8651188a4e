/*
 * Holds one hero experience row: ID, Lv and Exp ints on tags 1 to 3, an AddAttributeField on tag 4
 * and a KvList reward on tag 5. All five are required. The two nested types are encoded as
 * length-delimited sub-messages whose layouts belong to their own contracts.
 */
using ProtoBuf;
using System;
using System.Xml.Serialization;

namespace SoltaTo.PB.Table
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"HeroExpPB")]
    public partial class HeroExpPB : IExtensible
    {

        private int _ID;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private int _Lv;
        /// <summary>
        /// Lv and Exp are separate ints; nothing here derives one from the other or checks their
        /// order across rows.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Lv", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Lv
        {
            get { return _Lv; }
            set { _Lv = value; }
        }

        private int _Exp;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Exp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Exp
        {
            get { return _Exp; }
            set { _Exp = value; }
        }

        private AddAttributeField _AddAttribute;
        /// <summary>
        /// Nested message under tag 4, written as a length prefix followed by the AddAttributeField
        /// bytes.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"AddAttribute", DataFormat = ProtoBuf.DataFormat.Default)]
        public AddAttributeField AddAttribute
        {
            get { return _AddAttribute; }
            set { _AddAttribute = value; }
        }

        private KvList _Reward;
        /// <summary>
        /// KvList under tag 5 is encoded the same nested way as AddAttribute.
        /// </summary>
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Reward", DataFormat = ProtoBuf.DataFormat.Default)]
        public KvList Reward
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
