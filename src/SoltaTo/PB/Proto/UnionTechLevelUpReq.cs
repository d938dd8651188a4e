/*
 * A protobuf-net request with one optional int, tech_id at tag 1, and the DEF ID constant.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UnionTechLevelUpReq")]
    public class UnionTechLevelUpReq : IExtensible
    {
        /// <summary>
        /// A tech_id of 0 is the default and is not sent, leaving an empty body that decodes back
        /// to 0.
        /// </summary>
        private int _tech_id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"tech_id", DataFormat = DataFormat.TwosComplement)]
        public int tech_id
        {
            get { return _tech_id; }
            set { _tech_id = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9152)]
            ID = 9152
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
