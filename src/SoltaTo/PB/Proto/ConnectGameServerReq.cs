/*
 * Request message carrying three ints, server_id, session and userid, in fields 1 to 3, with DEF
 * pairing it with the constant 9018.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"ConnectGameServerReq")]
    public class ConnectGameServerReq : IExtensible
    {
        private int _server_id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"server_id", DataFormat = DataFormat.TwosComplement)]
        public int server_id
        {
            get { return _server_id; }
            set { _server_id = value; }
        }

        /// <summary>
        /// A plain 32-bit int encoded as a varint, so any value from int.MinValue to int.MaxValue
        /// round-trips, though negative values take ten bytes.
        /// </summary>
        private int _session;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"session", DataFormat = DataFormat.TwosComplement)]
        public int session
        {
            get { return _session; }
            set { _session = value; }
        }

        private int _userid;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"userid", DataFormat = DataFormat.TwosComplement)]
        public int userid
        {
            get { return _userid; }
            set { _userid = value; }
        }

        /// <summary>
        /// DEF is a nested type, not a member, so the constant 9018 is never written into the
        /// message body.
        /// </summary>
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9018)]
            ID = 9018
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
