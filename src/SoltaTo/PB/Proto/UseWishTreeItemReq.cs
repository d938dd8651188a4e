/*
 * Request with item_id and server_id as fields 1 and 2, under DEF.ID 9158; both are varints left
 * out at 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UseWishTreeItemReq")]
    public class UseWishTreeItemReq : IExtensible
    {
        /// <summary>
        /// Example: item_id 300 encodes as 0x08 0xAC 0x02, since 300 needs two seven-bit groups.
        /// </summary>
        private int _item_id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        /// <summary>
        /// Key byte 0x10 = (2 &lt;&lt; 3) | 0; a server_id of 0 is not sent, so the receiver sees 0
        /// either way.
        /// </summary>
        private int _server_id;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"server_id", DataFormat = DataFormat.TwosComplement)]
        public int server_id
        {
            get { return _server_id; }
            set { _server_id = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9158)]
            ID = 9158
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
