/*
 * A protobuf-net reply carrying a repeated logs field of FigthingLog at tag 1 and a page number at
 * tag 2, plus the DEF ID constant.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UnionFightingLogResp")]
    public class UnionFightingLogResp : IExtensible
    {
        /// <summary>
        /// Never null; decoded log entries are appended to this instance in wire order.
        /// </summary>
        private readonly List<FigthingLog> _logs = new List<FigthingLog>();
        [ProtoMember(1, Name = @"logs", DataFormat = DataFormat.Default)]
        public List<FigthingLog> logs
        {
            get { return _logs; }
        }

        /// <summary>
        /// Set independently of any request's page; a value of 0 is omitted on encode and read back
        /// as 0.
        /// </summary>
        private int _page;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"page", DataFormat = DataFormat.TwosComplement)]
        public int page
        {
            get { return _page; }
            set { _page = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9145)]
            ID = 9145
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
