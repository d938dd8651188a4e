/*
 * Request carrying a list of AttrKV entries named help_lst, identified by the DEF.ID constant
 * 9044.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"HelpAllMemberReq")]
    public class HelpAllMemberReq : IExtensible
    {
        /// <summary>
        /// Created with the object and never null; fill it with Add. An empty list encodes to
        /// nothing.
        /// </summary>
        private readonly List<AttrKV> _help_lst = new List<AttrKV>();
        [ProtoMember(1, Name = @"help_lst", DataFormat = DataFormat.Default)]
        public List<AttrKV> help_lst
        {
            get { return _help_lst; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9044)]
            ID = 9044
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
