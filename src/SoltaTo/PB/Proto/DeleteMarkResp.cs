/*
 * Reply holding a list of Position values under message id 3205. It has the same single-field
 * shape as DeleteMarkReq.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DeleteMarkResp")]
    public class DeleteMarkResp : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<Position> _ids = new global::System.Collections.Generic.List<Position>();
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3205)]
            ID = 3205

        }

        /// <summary>
        /// There is no setter, so protobuf-net fills this list by adding to it. Merging a second
        /// payload into an already filled instance appends after the earlier entries instead of
        /// replacing them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"ids", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Position> ids
        {
            get { return _ids; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
