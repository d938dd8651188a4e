/*
 * A protobuf-net message wrapping one optional nested FightingReport at tag 1, with the DEF ID
 * constant.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UnionFightingPush")]
    public class UnionFightingPush : IExtensible
    {
        /// <summary>
        /// May be null: a message with no report encodes to an empty body and decodes with report
        /// still null.
        /// </summary>
        private FightingReport _report = null;
        [ProtoMember(1, IsRequired = false, Name = @"report", DataFormat = DataFormat.Default)]
        public FightingReport report
        {
            get { return _report; }
            set { _report = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9611)]
            ID = 9611
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
