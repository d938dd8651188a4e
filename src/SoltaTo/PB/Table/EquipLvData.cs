/*
 * Wraps the equipment level table as one repeated field at tag 1 holding EquipLvPB rows in stored
 * order. The readonly list has no setter, so deserialization appends into it.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace SoltaTo.PB.Table
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EquipLvData")]
    public class EquipLvData : global::ProtoBuf.IExtensible
    {
        private readonly List<EquipLvPB> _equipLvPB = new List<EquipLvPB>();
        [global::ProtoBuf.ProtoMember(1, Name = @"equipLvPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<EquipLvPB> equipLvPB
        {
            get { return _equipLvPB; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
