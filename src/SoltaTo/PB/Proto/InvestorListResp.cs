/*
 * Reply carrying the investors list of InvestorInfo entries, identified by the DEF.ID constant
 * 9051.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"InvestorListResp")]
    public class InvestorListResp : IExtensible
    {
        /// <summary>
        /// Never null; each InvestorInfo is encoded as a separate length-delimited field-1 entry,
        /// in list order.
        /// </summary>
        private readonly List<InvestorInfo> _investors = new List<InvestorInfo>();
        [ProtoMember(1, Name = @"investors", DataFormat = DataFormat.Default)]
        public List<InvestorInfo> investors
        {
            get { return _investors; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9051)]
            ID = 9051
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
