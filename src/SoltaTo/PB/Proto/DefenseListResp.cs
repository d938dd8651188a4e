/*
 * Response message with a list of TroopInfo entries in field 1, followed by defenders_num and
 * defenders_num_max in fields 2 and 3; DEF pairs it with 9027.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"DefenseListResp")]
    public class DefenseListResp : IExtensible
    {
        /// <summary>
        /// Read-only and never null. Each TroopInfo is written as its own field-1 entry, so a list
        /// of three troops produces three length-delimited entries ahead of the counts.
        /// </summary>
        private readonly List<TroopInfo> _arrived_info = new List<TroopInfo>();
        [ProtoMember(1, Name = @"arrived_info", DataFormat = DataFormat.Default)]
        public List<TroopInfo> arrived_info
        {
            get { return _arrived_info; }
        }

        /// <summary>
        /// Same name as in DefenseInfoResp but at tag 2 instead of 1, so bytes from one type
        /// decoded as the other would put values in the wrong fields.
        /// </summary>
        private int _defenders_num;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"defenders_num", DataFormat = DataFormat.TwosComplement)]
        public int defenders_num
        {
            get { return _defenders_num; }
            set { _defenders_num = value; }
        }

        private int _defenders_num_max;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"defenders_num_max", DataFormat = DataFormat.TwosComplement)]
        public int defenders_num_max
        {
            get { return _defenders_num_max; }
            set { _defenders_num_max = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9027)]
            ID = 9027
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
