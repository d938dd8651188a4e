/*
 * Request with message id 1304 that sends one message string to a list of player names.
 * PlayerMailResp, under 1305, returns a failed_names list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerMailReq")]
    public class PlayerMailReq : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<string> _names = new global::System.Collections.Generic.List<string>();
        private string _message;
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1304)]
            ID = 1304

        }

        /// <summary>
        /// Each name is a separate length-delimited string under tag 1. Duplicates are kept as they
        /// are, since the list does no checking.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"names", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> names
        {
            get { return _names; }
        }
        /// <summary>
        /// message is required, and as a protobuf string it goes out as UTF-8 bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
