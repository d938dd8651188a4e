/*
 * A protobuf-net message pairing an int plan_id with an optional nested MapEntity; it declares no
 * DEF constant.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UnionBuildPlan")]
    public class UnionBuildPlan : IExtensible
    {
        /// <summary>
        /// 0 is the default and is not encoded.
        /// </summary>
        private int _plan_id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"plan_id", DataFormat = DataFormat.TwosComplement)]
        public int plan_id
        {
            get { return _plan_id; }
            set { _plan_id = value; }
        }

        /// <summary>
        /// Null unless set or decoded from tag 2; a null entity is left out of the output entirely.
        /// </summary>
        private MapEntity _entity = null;
        [ProtoMember(2, IsRequired = false, Name = @"entity", DataFormat = DataFormat.Default)]
        public MapEntity entity
        {
            get { return _entity; }
            set { _entity = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
