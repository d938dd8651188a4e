/*
 * Protobuf-net message holding a repeated ItemsField list at tag 1; it has no DEF number and is
 * used nested, as in RecvTaskRewardResp.rewards.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"Reward")]
    public class Reward : IExtensible
    {
        /// <summary>
        /// Never null; deserialization appends into it.
        /// </summary>
        private readonly List<ItemsField> _items = new List<ItemsField>();
        [ProtoMember(1, Name = @"items", DataFormat = DataFormat.Default)]
        public List<ItemsField> items
        {
            get { return _items; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
