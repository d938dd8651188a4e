using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    /// <summary>
    /// DEF.ID 9004; ApplyResp, with 9005, also carries a union_id.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ApplyReq")]
    public class ApplyReq : IExtensible
    {
        /// <summary>
        /// A union_id of 0 is left off the wire.
        /// </summary>
        private int _union_id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"union_id", DataFormat = DataFormat.TwosComplement)]
        public int union_id
        {
            get { return _union_id; }
            set { _union_id = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9004)]
            ID = 9004
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
