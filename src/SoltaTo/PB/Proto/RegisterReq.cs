/*
 * Protobuf-net request message numbered 9112 carrying two strings, password at tag 1 and username
 * at tag 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"RegisterReq")]
    public class RegisterReq : IExtensible
    {
        /// <summary>
        /// Both strings start as empty rather than null; an empty value matches DefaultValue("")
        /// and is not written, so it reads back as empty.
        /// </summary>
        private string _password = "";
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name = @"password", DataFormat = DataFormat.Default)]
        public string password
        {
            get { return _password; }
            set { _password = value; }
        }

        private string _username = "";
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = @"username", DataFormat = DataFormat.Default)]
        public string username
        {
            get { return _username; }
            set { _username = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9112)]
            ID = 9112
        }

        /// <summary>
        /// Created on demand by GetExtensionObject and holds wire fields this class does not
        /// declare, so they survive a read and rewrite.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
