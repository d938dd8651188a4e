/*
 * Protobuf reply numbered 9097 with an embedded Proportion be_rob_times, a 64-bit cur_return_num
 * and an embedded Progress magic_time, tagged 1 to 3.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"ReadInvestSurveyResp")]
    public class ReadInvestSurveyResp : IExtensible
    {
        /// <summary>
        /// Embedded message fields start null, are left out when null and stay null if absent, so
        /// readers check be_rob_times and magic_time first.
        /// </summary>
        private Proportion _be_rob_times = null;
        [ProtoMember(1, IsRequired = false, Name = @"be_rob_times", DataFormat = DataFormat.Default)]
        public Proportion be_rob_times
        {
            get { return _be_rob_times; }
            set { _be_rob_times = value; }
        }

        private long _cur_return_num;
        /// <summary>
        /// A long under TwosComplement is a 64-bit varint, so values past the int range, such as
        /// 3000000000, survive; 0L is the default and is not sent.
        /// </summary>
        [DefaultValue(0L)]
        [ProtoMember(2, IsRequired = false, Name = @"cur_return_num", DataFormat = DataFormat.TwosComplement)]
        public long cur_return_num
        {
            get { return _cur_return_num; }
            set { _cur_return_num = value; }
        }

        private Progress _magic_time = null;
        [ProtoMember(3, IsRequired = false, Name = @"magic_time", DataFormat = DataFormat.Default)]
        public Progress magic_time
        {
            get { return _magic_time; }
            set { _magic_time = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9097)]
            ID = 9097
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
