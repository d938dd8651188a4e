/*
 * Protobuf-net request numbered 9126 with one bool, enable, at tag 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"SubscribeWarsReq")]
    public class SubscribeWarsReq : IExtensible
    {
        private bool _enable;
        /// <summary>
        /// Because false is the DefaultValue, a request with enable false carries no field bytes at
        /// all and reads back as false, the same as an empty message.
        /// </summary>
        [DefaultValue(false)]
        [ProtoMember(1, IsRequired = false, Name = @"enable", DataFormat = DataFormat.Default)]
        public bool enable
        {
            get { return _enable; }
            set { _enable = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9126)]
            ID = 9126
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
