/*
 * Request carrying one server_id in field 1, under DEF.ID 9166.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"WishTreeFreeNumReq")]
    public class WishTreeFreeNumReq : IExtensible
    {
        /// <summary>
        /// Key byte 0x08; a server_id of 0 is left out, giving an empty body that still decodes to
        /// 0.
        /// </summary>
        private int _server_id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"server_id", DataFormat = DataFormat.TwosComplement)]
        public int server_id
        {
            get { return _server_id; }
            set { _server_id = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9166)]
            ID = 9166
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
