/*
 * Request with message id 5201 that sends one Position named center and nothing else.
 */
using System;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UpdateViewReq")]
    public class UpdateViewReq : global::ProtoBuf.IExtensible
    {
        private Position _center;
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 5201)]
            ID = 5201

        }

        /// <summary>
        /// center is required and nested as an embedded Position message, with the reference stored
        /// as given. The same Position type holds the ids in DeleteMarkReq and DeleteMarkResp.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"center", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Position center
        {
            get { return _center; }
            set { _center = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
