using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"GameServer")]
    public class GameServer : IExtensible
    {
        private string _ip = "";
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name = @"ip", DataFormat = DataFormat.Default)]
        public string ip
        {
            get { return _ip; }
            set { _ip = value; }
        }

        private int _port;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"port", DataFormat = DataFormat.TwosComplement)]
        public int port
        {
            get { return _port; }
            set { _port = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
