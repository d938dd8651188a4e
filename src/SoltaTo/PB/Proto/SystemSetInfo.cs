/*
 * Carries a set of settings as one protobuf-net message: eight required integer fields and three
 * repeated integer lists, all ZigZag encoded. The integers are written on every serialization,
 * including 0, while each list writes one tagged entry per element and nothing when empty. Tags
 * run from 1 to 11 with the lists at 6, 7 and 10, so each field's identity on the wire comes from
 * its tag number.
 */
namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SystemSetInfo")]
    public class SystemSetInfo : global::ProtoBuf.IExtensible
    {
        private int _facebook;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"facebook", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int facebook
        {
            get { return _facebook; }
            set { _facebook = value; }
        }
        private int _googleplay;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"googleplay", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int googleplay
        {
            get { return _googleplay; }
            set { _googleplay = value; }
        }
        private int _wechat;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"wechat", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int wechat
        {
            get { return _wechat; }
            set { _wechat = value; }
        }
        private int _using_language;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"using_language", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int using_language
        {
            get { return _using_language; }
            set { _using_language = value; }
        }
        /// <summary>
        /// An int rather than a bool, so values other than 0 and 1 are carried as they are; ZigZag
        /// writes 1 as the byte 2.
        /// </summary>
        private int _is_translation;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"is_translation", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int is_translation
        {
            get { return _is_translation; }
            set { _is_translation = value; }
        }
        /// <summary>
        /// The list is not packed: a list of 3 and -1 goes out as two tag-6 entries with ZigZag
        /// values 6 and 1, and decoding appends to this readonly list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _translation_language = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(6, Name = @"translation_language", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public global::System.Collections.Generic.List<int> translation_language
        {
            get { return _translation_language; }
        }

        /// <summary>
        /// Same layout as translation_language but under tag 7; an empty list leaves the tag off
        /// the wire entirely.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _msg_notification = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(7, Name = @"msg_notification", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public global::System.Collections.Generic.List<int> msg_notification
        {
            get { return _msg_notification; }
        }

        private int _sound;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"sound", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int sound
        {
            get { return _sound; }
            set { _sound = value; }
        }
        private int _audio;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"audio", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int audio
        {
            get { return _audio; }
            set { _audio = value; }
        }
        /// <summary>
        /// A tag-10 list that sits between sound and audio (tags 8 and 9) and is_fist_bind (tag
        /// 11); its elements keep list order on the wire.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _show_ption = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(10, Name = @"show_ption", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public global::System.Collections.Generic.List<int> show_ption
        {
            get { return _show_ption; }
        }

        /// <summary>
        /// A required int under tag 11, the highest here, still within the one-byte key range of
        /// tags 1 to 15.
        /// </summary>
        private int _is_fist_bind;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"is_fist_bind", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int is_fist_bind
        {
            get { return _is_fist_bind; }
            set { _is_fist_bind = value; }
        }
        /// <summary>
        /// Holds unknown tags seen while decoding so they are written back out; it is built only
        /// when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
