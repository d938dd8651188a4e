/*
 * Defines PVEStageListResp, with DEF.ID 9077. It has a repeated PVEStageInfo list at field 1 and
 * an int remain_num at field 2.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"PVEStageListResp")]
    public class PVEStageListResp : IExtensible
    {
        /// <summary>
        /// info is get-only, and deserializing appends each field-1 entry to it. Reusing an
        /// instance for a second read keeps the earlier entries.
        /// </summary>
        private readonly List<PVEStageInfo> _info = new List<PVEStageInfo>();
        [ProtoMember(1, Name = @"info", DataFormat = DataFormat.Default)]
        public List<PVEStageInfo> info
        {
            get { return _info; }
        }

        private int _remain_num;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"remain_num", DataFormat = DataFormat.TwosComplement)]
        public int remain_num
        {
            get { return _remain_num; }
            set { _remain_num = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9077)]
            ID = 9077
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
