/*
 * Protobuf message holding two repeated integer lists, ally_ids under field 1 and visitor_ids
 * under field 2, with message number 9604 in DEF.ID.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"PushWarnRemind")]
    public class PushWarnRemind : IExtensible
    {
        private readonly List<int> _ally_ids = new List<int>();
        /// <summary>
        /// TwosComplement writes each id as a plain varint, so a small positive id like 5 takes one
        /// byte while any negative id takes ten.
        /// </summary>
        [ProtoMember(1, Name = @"ally_ids", DataFormat = DataFormat.TwosComplement)]
        public List<int> ally_ids
        {
            get { return _ally_ids; }
        }

        private readonly List<int> _visitor_ids = new List<int>();
        [ProtoMember(2, Name = @"visitor_ids", DataFormat = DataFormat.TwosComplement)]
        public List<int> visitor_ids
        {
            get { return _visitor_ids; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9604)]
            ID = 9604
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
