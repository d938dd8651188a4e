/*
 * Response carrying one int, recommend_id, as field 1, with DEF.ID 9155.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UnionTechRecommendResp")]
    public class UnionTechRecommendResp : IExtensible
    {
        /// <summary>
        /// A value of 0 is not written, so a reader cannot tell an explicit 0 from an absent field;
        /// both read back as 0. Example: 5 encodes as 0x08 0x05.
        /// </summary>
        private int _recommend_id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"recommend_id", DataFormat = DataFormat.TwosComplement)]
        public int recommend_id
        {
            get { return _recommend_id; }
            set { _recommend_id = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9155)]
            ID = 9155
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
