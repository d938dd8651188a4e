/*
 * Defines a protobuf-net container that holds SoldierPB rows as repeated field 1 in a get-only
 * list that decoding fills in place, with an extension object for unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{

    [Serializable, ProtoContract(Name = @"SoldierData")]
    public class SoldierData : IExtensible
    {
        private readonly List<SoldierPB> _soldierPB = new List<SoldierPB>();
        [ProtoMember(1, Name = @"soldierPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SoldierPB> soldierPB
        {
            get { return _soldierPB; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    }
}
