/*
 * Reply with message id 1303 that returns a list of mail ids and an optional Reward.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReceiveAttachmentResp")]
    public class ReceiveAttachmentResp : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<int> _mail_ids = new global::System.Collections.Generic.List<int>();
        private Reward _reward;
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1303)]
            ID = 1303

        }

        /// <summary>
        /// mail_ids is repeated and getter-only, so it is filled in place during deserialization,
        /// in wire order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"mail_ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> mail_ids
        {
            get { return _mail_ids; }
        }

        /// <summary>
        /// reward is optional with a null default. Leaving it null writes nothing for tag 2, and a
        /// reply without tag 2 reads back as null, so callers check for null before using it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"reward", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public Reward reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
