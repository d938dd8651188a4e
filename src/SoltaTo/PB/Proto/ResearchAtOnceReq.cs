/*
 * Protobuf-net request numbered 9120 carrying two int fields, build_id at tag 1 and tech_id at tag
 * 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"ResearchAtOnceReq")]
    public class ResearchAtOnceReq : IExtensible
    {
        private int _build_id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"build_id", DataFormat = DataFormat.TwosComplement)]
        public int build_id
        {
            get { return _build_id; }
            set { _build_id = value; }
        }

        private int _tech_id;
        /// <summary>
        /// tech_id follows the same rule as build_id: 0 is the DefaultValue, it is skipped when
        /// written, and it is what a reader sees when the field is missing.
        /// </summary>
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
            [ProtoEnum(Name = @"ID", Value = 9120)]
            ID = 9120
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
