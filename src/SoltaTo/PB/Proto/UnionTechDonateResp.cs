/*
 * A protobuf-net reply with five optional fields at tags 1 to 5: a bool flag, two int times, a
 * nested UnionTechInfo and an int self_score, plus the DEF ID constant. Fields at their defaults
 * (false, 0, null) are omitted when encoding, so a reply with none set encodes to an empty body.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UnionTechDonateResp")]
    public class UnionTechDonateResp : IExtensible
    {
        /// <summary>
        /// false is the default and is not encoded; an absent field decodes to false.
        /// </summary>
        private bool _can_donate;
        [DefaultValue(false)]
        [ProtoMember(1, IsRequired = false, Name = @"can_donate", DataFormat = DataFormat.Default)]
        public bool can_donate
        {
            get { return _can_donate; }
            set { _can_donate = value; }
        }

        /// <summary>
        /// Both times are signed 32-bit ints, so neither can hold a value above 2,147,483,647;
        /// nothing here checks that begin comes before end.
        /// </summary>
        private int _donate_begin_time;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"donate_begin_time", DataFormat = DataFormat.TwosComplement)]
        public int donate_begin_time
        {
            get { return _donate_begin_time; }
            set { _donate_begin_time = value; }
        }

        private int _donate_end_time;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"donate_end_time", DataFormat = DataFormat.TwosComplement)]
        public int donate_end_time
        {
            get { return _donate_end_time; }
            set { _donate_end_time = value; }
        }

        /// <summary>
        /// Null when tag 4 is absent; check it before reading UnionTechInfo members.
        /// </summary>
        private UnionTechInfo _info = null;
        [ProtoMember(4, IsRequired = false, Name = @"info", DataFormat = DataFormat.Default)]
        public UnionTechInfo info
        {
            get { return _info; }
            set { _info = value; }
        }

        private int _self_score;
        [DefaultValue(0)]
        [ProtoMember(5, IsRequired = false, Name = @"self_score", DataFormat = DataFormat.TwosComplement)]
        public int self_score
        {
            get { return _self_score; }
            set { _self_score = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9151)]
            ID = 9151
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
