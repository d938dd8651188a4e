/*
 * Reply to a mark fetch under message id 3203, carrying a list of MapLabel entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FetchMarkResp")]
    public class FetchMarkResp : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<MapLabel> _marks = new global::System.Collections.Generic.List<MapLabel>();
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3203)]
            ID = 3203

        }

        /// <summary>
        /// marks starts empty and is never null. protobuf-net adds one MapLabel for each tag-1
        /// occurrence, keeping wire order, and callers add entries with Add because there is no
        /// setter.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"marks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MapLabel> marks
        {
            get { return _marks; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
