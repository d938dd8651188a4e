/*
 * Wraps the building-position table as one repeated field at tag 1, with each element a
 * BuildPositionPB row, so a single deserialize call fills the whole list in the order the rows
 * appear. The list is readonly and has no setter, so the serializer appends to the existing
 * instance.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace SoltaTo.PB.Table
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuildPositionData")]
    public  class BuildPositionData : global::ProtoBuf.IExtensible
    {
        private readonly List<BuildPositionPB> _buildPositionPB = new List<BuildPositionPB>();
        [global::ProtoBuf.ProtoMember(1, Name = @"buildPositionPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BuildPositionPB> buildPositionPB
        {
            get { return _buildPositionPB; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
