/*
 * Request with a flag and a tech id as fields 1 and 2, under DEF.ID 9154; each field is skipped on
 * write when it holds its default, false or 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UnionTechRecommendReq")]
    public class UnionTechRecommendReq : IExtensible
    {
        /// <summary>
        /// False is the default, so only true goes on the wire, as key byte 0x08 then 0x01.
        /// </summary>
        private bool _is_recommend;
        [DefaultValue(false)]
        [ProtoMember(1, IsRequired = false, Name = @"is_recommend", DataFormat = DataFormat.Default)]
        public bool is_recommend
        {
            get { return _is_recommend; }
            set { _is_recommend = value; }
        }

        /// <summary>
        /// Written as a plain varint; a negative id would take ten bytes.
        /// </summary>
        private int _tech_id;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"tech_id", DataFormat = DataFormat.TwosComplement)]
        public int tech_id
        {
            get { return _tech_id; }
            set { _tech_id = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9154)]
            ID = 9154
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
