/*
 * Describes one server endpoint, its ip, port, id and name, as a protobuf-net message with four
 * optional fields and no DEF.ID constant of its own.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"GameServer")]
    public class GameServer : IExtensible
    {
        /// <summary>
        /// Starts as an empty string rather than null; an empty ip equals the default and is not
        /// serialized.
        /// </summary>
        private string _ip = "";
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name = @"ip", DataFormat = DataFormat.Default)]
        public string ip
        {
            get { return _ip; }
            set { _ip = value; }
        }

        /// <summary>
        /// Stored as a plain int with no range check, so values outside 0 to 65535 are kept exactly
        /// as given.
        /// </summary>
        private int _port;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"port", DataFormat = DataFormat.TwosComplement)]
        public int port
        {
            get { return _port; }
            set { _port = value; }
        }

        private int _id;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Uses the same empty-string default as ip, so an unnamed server adds no name bytes to the
        /// encoding.
        /// </summary>
        private string _name = "";
        [DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
