/*
 * Response message whose single int server_time in field 1 is omitted when 0; DEF pairs it with
 * the constant 9019.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"ConnectGameServerResp")]
    public class ConnectGameServerResp : IExtensible
    {
        /// <summary>
        /// A decoded message that lacks field 1 leaves server_time at 0, the same as an explicit 0.
        /// </summary>
        private int _server_time;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"server_time", DataFormat = DataFormat.TwosComplement)]
        public int server_time
        {
            get { return _server_time; }
            set { _server_time = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9019)]
            ID = 9019
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
