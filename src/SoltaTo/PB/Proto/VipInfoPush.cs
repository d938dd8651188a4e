/*
 * Push message with vip_level and vip_point as varint fields 1 and 2, under DEF.ID 9615.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"VipInfoPush")]
    public class VipInfoPush : IExtensible
    {
        /// <summary>
        /// Field 1, key byte 0x08; a level of 0 is not written.
        /// </summary>
        private int _vip_level;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"vip_level", DataFormat = DataFormat.TwosComplement)]
        public int vip_level
        {
            get { return _vip_level; }
            set { _vip_level = value; }
        }

        /// <summary>
        /// Field 2, key byte 0x10; nothing in the class ties this value to vip_level. Example: 150
        /// encodes as 0x10 0x96 0x01.
        /// </summary>
        private int _vip_point;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"vip_point", DataFormat = DataFormat.TwosComplement)]
        public int vip_point
        {
            get { return _vip_point; }
            set { _vip_point = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9615)]
            ID = 9615
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
