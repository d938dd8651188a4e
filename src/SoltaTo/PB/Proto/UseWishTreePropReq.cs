/*
 * Request with count, item_id and server_id as varint fields 1 to 3, under DEF.ID 9160; any of
 * them equal to 0 is left out on write.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UseWishTreePropReq")]
    public class UseWishTreePropReq : IExtensible
    {
        /// <summary>
        /// A count of 0 cannot be told apart from an absent field on the receiving side. The setter
        /// accepts negative values, and each would encode as ten bytes.
        /// </summary>
        private int _count;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        private int _item_id;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        /// <summary>
        /// Key byte (3 &lt;&lt; 3) | 0 = 0x18.
        /// </summary>
        private int _server_id;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"server_id", DataFormat = DataFormat.TwosComplement)]
        public int server_id
        {
            get { return _server_id; }
            set { _server_id = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9160)]
            ID = 9160
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
