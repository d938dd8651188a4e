/*
 * A protobuf-net message whose only payload is the repeated items field of Task at tag 1, the same
 * layout as TaskListResp but with its own DEF constant.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"TaskPush")]
    public class TaskPush : IExtensible
    {
        /// <summary>
        /// With no setter, decoding writes into this existing list, so merging twice into one
        /// instance appends the second batch after the first.
        /// </summary>
        private readonly List<Task> _items = new List<Task>();
        [ProtoMember(1, Name = @"items", DataFormat = DataFormat.Default)]
        public List<Task> items
        {
            get { return _items; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9610)]
            ID = 9610
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
