/*
 * Holds begin_time, pass_time and total_time as ints at fields 1 to 3. Like LineProgress, it
 * declares no DEF.ID.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"Progress")]
    public class Progress : IExtensible
    {
        /// <summary>
        /// The three times are signed 32-bit varints with no unit stated here, and each is omitted
        /// when 0. The class does not enforce that pass_time stays within total_time.
        /// </summary>
        private int _begin_time;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"begin_time", DataFormat = DataFormat.TwosComplement)]
        public int begin_time
        {
            get { return _begin_time; }
            set { _begin_time = value; }
        }

        private int _pass_time;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"pass_time", DataFormat = DataFormat.TwosComplement)]
        public int pass_time
        {
            get { return _pass_time; }
            set { _pass_time = value; }
        }

        private int _total_time;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"total_time", DataFormat = DataFormat.TwosComplement)]
        public int total_time
        {
            get { return _total_time; }
            set { _total_time = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
