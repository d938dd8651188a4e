/*
 * Protobuf-net message with two int fields, vip at tag 1 and vip_point at tag 2, and no DEF enum
 * of its own, unlike the numbered request and response types here.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"RoleVipInfo")]
    public class RoleVipInfo : IExtensible
    {
        private int _vip;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"vip", DataFormat = DataFormat.TwosComplement)]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }

        /// <summary>
        /// Like vip, vip_point uses TwosComplement and DefaultValue(0), so zero is never written
        /// and a missing field reads as zero.
        /// </summary>
        private int _vip_point;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"vip_point", DataFormat = DataFormat.TwosComplement)]
        public int vip_point
        {
            get { return _vip_point; }
            set { _vip_point = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
