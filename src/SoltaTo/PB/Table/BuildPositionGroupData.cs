/*
 * Wraps the build-position group table as one repeated sub-message field at tag 1 holding
 * BuildPositionGroupPB rows in stored order. The readonly, setter-less list is filled by
 * appending, and an empty table serializes to no bytes for that field.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace SoltaTo.PB.Table
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuildPositionGroupData")]
    public  class BuildPositionGroupData : global::ProtoBuf.IExtensible
    {
        private readonly List<BuildPositionGroupPB> _buildPositionGroupPB = new List<BuildPositionGroupPB>();
        [global::ProtoBuf.ProtoMember(1, Name = @"buildPositionGroupPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BuildPositionGroupPB> buildPositionGroupPB
        {
            get { return _buildPositionGroupPB; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
