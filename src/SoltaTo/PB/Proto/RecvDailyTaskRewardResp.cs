/*
 * Protobuf-net response message numbered 9109 (nested DEF enum) that carries one repeated list of
 * ItemsField entries at tag 1.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"RecvDailyTaskRewardResp")]
    public class RecvDailyTaskRewardResp : IExtensible
    {
        /// <summary>
        /// Read-only and created up front, so item is never null; deserializing appends into this
        /// same list, and an empty list writes nothing.
        /// </summary>
        private readonly List<ItemsField> _item = new List<ItemsField>();
        [ProtoMember(1, Name = @"item", DataFormat = DataFormat.Default)]
        public List<ItemsField> item
        {
            get { return _item; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9109)]
            ID = 9109
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
