/*
 * Wraps the table of StuffPB rows as one message with repeated field 1. The list is created once
 * with no setter, so deserializing adds rows into it.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace SoltaTo.PB.Table
{
    [Serializable, ProtoContract(Name = @"StuffData")]
    public class StuffData : IExtensible
    {
        private readonly List<StuffPB> _stuffPB = new List<StuffPB>();
        [ProtoMember(1, Name = @"stuffPB", DataFormat = DataFormat.Default)]
        public List<StuffPB> stuffPB
        {
            get { return _stuffPB; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
