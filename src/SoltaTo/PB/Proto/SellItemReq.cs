/*
 * Protobuf-net request numbered 9124 carrying two ints, countof at tag 1 and item_id at tag 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"SellItemReq")]
    public class SellItemReq : IExtensible
    {
        /// <summary>
        /// The setter accepts any int, including 0 and negatives; 0 matches DefaultValue and is
        /// omitted, while a negative count takes ten varint bytes under TwosComplement.
        /// </summary>
        private int _countof;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"countof", DataFormat = DataFormat.TwosComplement)]
        public int countof
        {
            get { return _countof; }
            set { _countof = value; }
        }

        private int _item_id;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9124)]
            ID = 9124
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
