/*
 * Defines PowerIntoResp, with DEF.ID 9079, which returns a nested Proportion named power at field
 * 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"PowerIntoResp")]
    public class PowerIntoResp : IExtensible
    {
        /// <summary>
        /// power is null until it is set or read, and a null power is not written.
        /// </summary>
        private Proportion _power = null;
        [ProtoMember(1, IsRequired = false, Name = @"power", DataFormat = DataFormat.Default)]
        public Proportion power
        {
            get { return _power; }
            set { _power = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9079)]
            ID = 9079
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
