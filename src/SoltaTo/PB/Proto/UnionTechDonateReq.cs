/*
 * A protobuf-net request with two optional ints, donate_index at tag 1 and tech_id at tag 2, plus
 * the DEF ID constant.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UnionTechDonateReq")]
    public class UnionTechDonateReq : IExtensible
    {
        /// <summary>
        /// 0 is the default and is not encoded; no range for the index is checked in this type.
        /// </summary>
        private int _donate_index;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"donate_index", DataFormat = DataFormat.TwosComplement)]
        public int donate_index
        {
            get { return _donate_index; }
            set { _donate_index = value; }
        }

        /// <summary>
        /// tech_id is tag 2 here but tag 1 in UnionTechLevelUpReq, so the two requests' bytes are
        /// not interchangeable.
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
            [ProtoEnum(Name = @"ID", Value = 9150)]
            ID = 9150
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
