/*
 * Request carrying one MapLabel, named mark, under message id 3200. MarkLocationResp answers under
 * 3201 with the same mark field plus a total.
 */
using System;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MarkLocationReq")]
    public class MarkLocationReq : global::ProtoBuf.IExtensible
    {
        private MapLabel _mark;
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3200)]
            ID = 3200

        }

        /// <summary>
        /// mark is required and nested as an embedded message. The property hands out the stored
        /// reference, so edits to that object after assignment change what gets serialized.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mark", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MapLabel mark
        {
            get { return _mark; }
            set { _mark = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
