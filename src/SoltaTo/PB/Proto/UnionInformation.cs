/*
 * Describes a union as one protobuf-net message of five strings, five integers and three booleans
 * under tags 1 to 13. Every field except is_apply is required and written on every serialization.
 * is_apply is optional with a default of false, so false is left off the wire and an absent field
 * reads back as false. Strings go out as length-prefixed UTF-8, integers as ZigZag varints and
 * booleans as single 0 or 1 varints.
 */
namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UnionInformation")]
    public class UnionInformation : global::ProtoBuf.IExtensible
    {
        private string _name;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _short_name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"short_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string short_name
        {
            get { return _short_name; }
            set { _short_name = value; }
        }
        private string _flag;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string flag
        {
            get { return _flag; }
            set { _flag = value; }
        }
        /// <summary>
        /// ZigZag maps lang, power, members and max_num to unsigned varints: 0 becomes 0 and -1
        /// becomes 1, while 100 becomes 200 and takes two bytes because it passes 127.
        /// </summary>
        private int _lang;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"lang", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int lang
        {
            get { return _lang; }
            set { _lang = value; }
        }
        private int _power;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"power", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int power
        {
            get { return _power; }
            set { _power = value; }
        }
        /// <summary>
        /// members and max_num are separate required fields; nothing in this class ties one to the
        /// other or checks that members stays within max_num.
        /// </summary>
        private int _members;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"members", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int members
        {
            get { return _members; }
            set { _members = value; }
        }
        private int _max_num;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"max_num", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int max_num
        {
            get { return _max_num; }
            set { _max_num = value; }
        }
        private string _boss_name;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"boss_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string boss_name
        {
            get { return _boss_name; }
            set { _boss_name = value; }
        }
        private string _bugle;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"bugle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string bugle
        {
            get { return _bugle; }
            set { _bugle = value; }
        }
        /// <summary>
        /// A required bool, so false is still written as a one-byte 0 under tag 10, unlike is_apply
        /// below.
        /// </summary>
        private bool _is_requirement;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"is_requirement", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_requirement
        {
            get { return _is_requirement; }
            set { _is_requirement = value; }
        }
        private bool _check_apply;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"check_apply", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool check_apply
        {
            get { return _check_apply; }
            set { _check_apply = value; }
        }
        /// <summary>
        /// The DefaultValue attribute matches the field initializer; changing only one of them
        /// would make an omitted field decode to a value different from what the sender held.
        /// </summary>
        private bool _is_apply = default(bool);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"is_apply", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool is_apply
        {
            get { return _is_apply; }
            set { _is_apply = value; }
        }
        /// <summary>
        /// boss_id sits at tag 13 while boss_name is tag 8; the tag numbers, not the order of
        /// declaration, identify each field on the wire.
        /// </summary>
        private int _boss_id;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"boss_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int boss_id
        {
            get { return _boss_id; }
            set { _boss_id = value; }
        }
        /// <summary>
        /// Keeps tags unknown to this class from decoding so they are written out again; it is
        /// created lazily when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
