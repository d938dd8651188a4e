/*
 * Empty request identified only by message id 3202, answered by FetchMarkResp under 3203. It
 * declares no fields, so its serialized body holds nothing except any unknown fields it kept.
 */
using System;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FetchMarkReq")]
    public class FetchMarkReq : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3202)]
            ID = 3202

        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
