/*
 * Plain data message with nine fields, tags 1 to 9: two Position values, a Progress, two strings
 * and four ints. It has no DEF.ID, so it is not given its own message number.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"WarnPlayer")]
    public class WarnPlayer : IExtensible
    {
        /// <summary>
        /// Kept separate from pos in field 6; the class does not relate the two positions.
        /// </summary>
        private Position _dest_pos = null;
        [ProtoMember(1, IsRequired = false, Name = @"dest_pos", DataFormat = DataFormat.Default)]
        public Position dest_pos
        {
            get { return _dest_pos; }
            set { _dest_pos = value; }
        }

        /// <summary>
        /// Starts as the empty string, not null, and reads back as empty when field 2 is absent; an
        /// empty string is not written.
        /// </summary>
        private string _gname = "";
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = @"gname", DataFormat = DataFormat.Default)]
        public string gname
        {
            get { return _gname; }
            set { _gname = value; }
        }

        /// <summary>
        /// Field 3, varint key 0x18; 0 is omitted.
        /// </summary>
        private int _id;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _lv;
        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = @"lv", DataFormat = DataFormat.TwosComplement)]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }

        /// <summary>
        /// Same default as gname: an empty name is not written, and an absent one reads back as
        /// empty.
        /// </summary>
        private string _name = "";
        [DefaultValue("")]
        [ProtoMember(5, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private Position _pos = null;
        [ProtoMember(6, IsRequired = false, Name = @"pos", DataFormat = DataFormat.Default)]
        public Position pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        /// <summary>
        /// Null when absent; written as an embedded message under key (7 &lt;&lt; 3) | 2 = 0x3A.
        /// </summary>
        private Progress _progress = null;
        [ProtoMember(7, IsRequired = false, Name = @"progress", DataFormat = DataFormat.Default)]
        public Progress progress
        {
            get { return _progress; }
            set { _progress = value; }
        }

        /// <summary>
        /// A plain int, so any value round-trips; 0 is omitted on write.
        /// </summary>
        private int _purpose;
        [DefaultValue(0)]
        [ProtoMember(8, IsRequired = false, Name = @"purpose", DataFormat = DataFormat.TwosComplement)]
        public int purpose
        {
            get { return _purpose; }
            set { _purpose = value; }
        }

        /// <summary>
        /// Distinct from lv in field 4; both are independent 32-bit ints.
        /// </summary>
        private int _recon_lv;
        [DefaultValue(0)]
        [ProtoMember(9, IsRequired = false, Name = @"recon_lv", DataFormat = DataFormat.TwosComplement)]
        public int recon_lv
        {
            get { return _recon_lv; }
            set { _recon_lv = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
