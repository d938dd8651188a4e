/*
 * Response to the building request that has no fields of its own. Its nested DEF enum pairs it
 * with the constant 9011, and any fields it receives are kept only as unknown extension data.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"BuildingResp")]
    public class BuildingResp : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9011)]
            ID = 9011
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
