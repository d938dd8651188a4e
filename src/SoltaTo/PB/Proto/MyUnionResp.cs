/*
 * Defines MyUnionResp, with DEF.ID 9071, which carries a single nested UnionInfo at field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"MyUnionResp")]
    public class MyUnionResp : IExtensible
    {
        /// <summary>
        /// info defaults to null and stays null when field 1 is absent, so a response may hold no
        /// UnionInfo at all.
        /// </summary>
        private UnionInfo _info = null;
        [ProtoMember(1, IsRequired = false, Name = @"info", DataFormat = DataFormat.Default)]
        public UnionInfo info
        {
            get { return _info; }
            set { _info = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9071)]
            ID = 9071
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
