/*
 * Push message carrying a repeated list of UnionHelpPack entries as field 1, with DEF.ID 9613.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UpdateMemberHelpPush")]
    public class UpdateMemberHelpPush : IExtensible
    {
        /// <summary>
        /// Read-only and created up front, so it is never null; deserializing adds each entry to
        /// this list, and an empty list writes nothing.
        /// </summary>
        private readonly List<UnionHelpPack> _member_help_lst = new List<UnionHelpPack>();
        [ProtoMember(1, Name = @"member_help_lst", DataFormat = DataFormat.Default)]
        public List<UnionHelpPack> member_help_lst
        {
            get { return _member_help_lst; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9613)]
            ID = 9613
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
