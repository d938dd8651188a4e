/*
 * Request that lists map positions as Position objects, under message id 3204. It pairs with
 * DeleteMarkResp, which uses 3205 and has the same field layout.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DeleteMarkReq")]
    public class DeleteMarkReq : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<Position> _ids = new global::System.Collections.Generic.List<Position>();
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3204)]
            ID = 3204

        }

        /// <summary>
        /// Tag 1 repeats once per Position. The list is never null and starts empty, so a request
        /// with nothing added serializes with no fields.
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
