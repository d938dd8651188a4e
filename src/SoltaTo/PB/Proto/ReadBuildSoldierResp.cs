/*
 * Protobuf reply numbered 9093 whose only field is a repeated list of embedded TroopInfo messages.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"ReadBuildSoldierResp")]
    public class ReadBuildSoldierResp : IExtensible
    {
        /// <summary>
        /// Created once and exposed without a setter, so callers fill it with Add and never replace
        /// it; an empty list serializes to nothing.
        /// </summary>
        private readonly List<TroopInfo> _troops = new List<TroopInfo>();
        [ProtoMember(1, Name = @"troops", DataFormat = DataFormat.Default)]
        public List<TroopInfo> troops
        {
            get { return _troops; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9093)]
            ID = 9093
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
