/*
 * Carries a repeated list of ArmyLine entries under field 1 as a protobuf message, with 9603 kept
 * in DEF.ID as its message number.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"PushUpdateViewLine")]
    public class PushUpdateViewLine : IExtensible
    {
        /// <summary>
        /// Get-only and created once, so the list is never null; deserializing appends into this
        /// list rather than replacing it.
        /// </summary>
        private readonly List<ArmyLine> _lines = new List<ArmyLine>();
        [ProtoMember(1, Name = @"lines", DataFormat = DataFormat.Default)]
        public List<ArmyLine> lines
        {
            get { return _lines; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9603)]
            ID = 9603
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
