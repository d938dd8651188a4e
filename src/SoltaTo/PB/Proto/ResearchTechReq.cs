/*
 * Protobuf-net request numbered 9122 with an int build_id at tag 1, a bool is_at_once at tag 2 and
 * an int tech_id at tag 3; compared with ResearchAtOnceReq, the bool at tag 2 pushes tech_id to
 * tag 3, so the two layouts are not interchangeable.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"ResearchTechReq")]
    public class ResearchTechReq : IExtensible
    {
        private int _build_id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"build_id", DataFormat = DataFormat.TwosComplement)]
        public int build_id
        {
            get { return _build_id; }
            set { _build_id = value; }
        }

        private bool _is_at_once;
        /// <summary>
        /// The bool uses DataFormat.Default with a false default, so is_at_once is written only
        /// when true and reads as false when absent.
        /// </summary>
        [DefaultValue(false)]
        [ProtoMember(2, IsRequired = false, Name = @"is_at_once", DataFormat = DataFormat.Default)]
        public bool is_at_once
        {
            get { return _is_at_once; }
            set { _is_at_once = value; }
        }

        private int _tech_id;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"tech_id", DataFormat = DataFormat.TwosComplement)]
        public int tech_id
        {
            get { return _tech_id; }
            set { _tech_id = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9122)]
            ID = 9122
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
