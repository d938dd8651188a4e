/*
 * Defines MyInvestLimitResp, with DEF.ID 9069. It holds two nested Proportion messages,
 * res_process at field 1 and times_process at field 2, each of which may be absent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"MyInvestLimitResp")]
    public class MyInvestLimitResp : IExtensible
    {
        /// <summary>
        /// Each Proportion is null until it is set or read, and a null one is not written. Readers
        /// must handle either field being null on its own.
        /// </summary>
        private Proportion _res_process = null;
        [ProtoMember(1, IsRequired = false, Name = @"res_process", DataFormat = DataFormat.Default)]
        public Proportion res_process
        {
            get { return _res_process; }
            set { _res_process = value; }
        }

        private Proportion _times_process = null;
        [ProtoMember(2, IsRequired = false, Name = @"times_process", DataFormat = DataFormat.Default)]
        public Proportion times_process
        {
            get { return _times_process; }
            set { _times_process = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9069)]
            ID = 9069
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
