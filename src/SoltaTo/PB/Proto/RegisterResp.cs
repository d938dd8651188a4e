/*
 * Protobuf-net response message numbered 9113 returning a repeated GameServer list at tag 1
 * together with two ints, session at tag 2 and userid at tag 3.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"RegisterResp")]
    public class RegisterResp : IExtensible
    {
        /// <summary>
        /// No setter: the list exists from construction and deserializing adds each GameServer to
        /// it, so callers fill it with Add rather than assigning a new list.
        /// </summary>
        private readonly List<GameServer> _servers = new List<GameServer>();
        [ProtoMember(1, Name = @"servers", DataFormat = DataFormat.Default)]
        public List<GameServer> servers
        {
            get { return _servers; }
        }

        private int _session;
        /// <summary>
        /// A session or userid of 0 equals its DefaultValue, is omitted when written and reads back
        /// as 0 when absent.
        /// </summary>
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

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9113)]
            ID = 9113
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
