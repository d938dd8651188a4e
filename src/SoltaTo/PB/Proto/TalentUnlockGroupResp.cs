/*
 * A protobuf-net message with no data fields; besides its DEF constant it only keeps unrecognised
 * wire fields in extensionObject, so they survive a decode-then-encode round trip.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"TalentUnlockGroupResp")]
    public class TalentUnlockGroupResp : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9133)]
            ID = 9133
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
