/*
 * Reply to a player mail request under message id 1305. It holds only a list of strings named
 * failed_names.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerMailResp")]
    public class PlayerMailResp : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<string> _failed_names = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1305)]
            ID = 1305

        }

        /// <summary>
        /// An empty list writes no tag-1 entries, so the body can be zero bytes. On read, entries
        /// are appended in wire order, and callers read the list directly because it has no setter.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"failed_names", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> failed_names
        {
            get { return _failed_names; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
