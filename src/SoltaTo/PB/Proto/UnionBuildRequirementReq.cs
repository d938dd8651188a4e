/*
 * A protobuf-net request carrying one optional int, plan_id at tag 1, alongside the DEF ID
 * constant.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UnionBuildRequirementReq")]
    public class UnionBuildRequirementReq : IExtensible
    {
        /// <summary>
        /// Encoded as a varint only when non-zero; a plan_id of 0 yields an empty message body,
        /// which decodes back to 0.
        /// </summary>
        private int _plan_id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"plan_id", DataFormat = DataFormat.TwosComplement)]
        public int plan_id
        {
            get { return _plan_id; }
            set { _plan_id = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9140)]
            ID = 9140
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
