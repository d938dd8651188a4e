/*
 * Defines LoginResp, with DEF.ID 9063, one above LoginReq's. Its fields are a bool is_first, an
 * int last_server, a repeated GameServer list, an int session and an int userid. Scalars left at
 * false or 0 are not written, and servers is a get-only list that protobuf-net fills by appending.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"LoginResp")]
    public class LoginResp : IExtensible
    {
        /// <summary>
        /// The bool is encoded as a varint. Because false is the default and is omitted, only a
        /// true value appears on the wire.
        /// </summary>
        private bool _is_first;
        [DefaultValue(false)]
        [ProtoMember(1, IsRequired = false, Name = @"is_first", DataFormat = DataFormat.Default)]
        public bool is_first
        {
            get { return _is_first; }
            set { _is_first = value; }
        }

        private int _last_server;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"last_server", DataFormat = DataFormat.TwosComplement)]
        public int last_server
        {
            get { return _last_server; }
            set { _last_server = value; }
        }

        /// <summary>
        /// Each GameServer is written as its own field-3 entry, since IsPacked is not set. Reading
        /// appends to this list, so a reused instance accumulates servers from earlier reads.
        /// </summary>
        private readonly List<GameServer> _servers = new List<GameServer>();
        [ProtoMember(3, Name = @"servers", DataFormat = DataFormat.Default)]
        public List<GameServer> servers
        {
            get { return _servers; }
        }

        /// <summary>
        /// session and userid are signed 32-bit varints, and a value of 0 reads back the same as a
        /// field that was never sent.
        /// </summary>
        private int _session;
        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = @"session", DataFormat = DataFormat.TwosComplement)]
        public int session
        {
            get { return _session; }
            set { _session = value; }
        }

        private int _userid;
        [DefaultValue(0)]
        [ProtoMember(5, IsRequired = false, Name = @"userid", DataFormat = DataFormat.TwosComplement)]
        public int userid
        {
            get { return _userid; }
            set { _userid = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9063)]
            ID = 9063
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
