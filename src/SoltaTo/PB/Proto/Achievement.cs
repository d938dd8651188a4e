/*
 * Holds one achievement entry as a protobuf-net message. id and rewarded are always written.
 * target and progress are written only when nonzero, and read back as 0 when absent, because their
 * backing fields start at 0 to match DefaultValue(0).
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"Achievement")]
    public class Achievement : IExtensible
    {
        private int _id;
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private bool _rewarded;
        /// <summary>
        /// A bool goes on the wire as a varint of 0 or 1; because the field is required, a false
        /// value is still sent.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"rewarded", DataFormat = DataFormat.Default)]
        public bool rewarded
        {
            get { return _rewarded; }
            set { _rewarded = value; }
        }

        private int _target;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"target", DataFormat = DataFormat.TwosComplement)]
        public int target
        {
            get { return _target; }
            set { _target = value; }
        }

        private int _progress;
        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = @"progress", DataFormat = DataFormat.TwosComplement)]
        public int progress
        {
            get { return _progress; }
            set { _progress = value; }
        }

        /// <summary>
        /// Fields whose tags this class does not declare are kept here on read and written back
        /// out, so they survive a read-then-write round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
