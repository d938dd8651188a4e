/*
 * Push message with one int increase_score in field 1; DEF pairs it with 9600.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"DailyTaskScoreIncreasePush")]
    public class DailyTaskScoreIncreasePush : IExtensible
    {
        /// <summary>
        /// An increase of 0 is the default and is not written, so such a push arrives as an empty
        /// body and decodes with increase_score at 0.
        /// </summary>
        private int _increase_score;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"increase_score", DataFormat = DataFormat.TwosComplement)]
        public int increase_score
        {
            get { return _increase_score; }
            set { _increase_score = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9600)]
            ID = 9600
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
