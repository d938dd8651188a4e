/*
 * Carries one chat message as a protobuf-net message. Tags 1 to 6 and 15 are required and always
 * written, even when they hold default values; gang and is_wang are optional and are skipped when
 * 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"Chat")]
    public class Chat : IExtensible
    {
        private int _from_user;
        /// <summary>
        /// TwosComplement writes ints as plain varints: 300 takes two bytes, but any negative
        /// value, such as -1, takes ten.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"from_user", DataFormat = DataFormat.TwosComplement)]
        public int from_user
        {
            get { return _from_user; }
            set { _from_user = value; }
        }

        private string _name;
        /// <summary>
        /// Strings go on the wire as length-prefixed UTF-8, so a name of "abc" costs one key byte,
        /// one length byte and three data bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _vip;
        [ProtoMember(3, IsRequired = true, Name = @"vip", DataFormat = DataFormat.TwosComplement)]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }

        private int _use_horn;
        [ProtoMember(4, IsRequired = true, Name = @"use_horn", DataFormat = DataFormat.TwosComplement)]
        public int use_horn
        {
            get { return _use_horn; }
            set { _use_horn = value; }
        }

        private int _sent_time;
        [ProtoMember(5, IsRequired = true, Name = @"sent_time", DataFormat = DataFormat.TwosComplement)]
        public int sent_time
        {
            get { return _sent_time; }
            set { _sent_time = value; }
        }

        private int _type;
        [ProtoMember(6, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _gang;
        /// <summary>
        /// The backing field starts at 0 and the DefaultValue is 0, so an unset gang is not written
        /// and a missing one reads as 0.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(7, IsRequired = false, Name = @"gang", DataFormat = DataFormat.TwosComplement)]
        public int gang
        {
            get { return _gang; }
            set { _gang = value; }
        }

        private int _is_wang;
        [DefaultValue(0)]
        [ProtoMember(8, IsRequired = false, Name = @"is_wang", DataFormat = DataFormat.TwosComplement)]
        public int is_wang
        {
            get { return _is_wang; }
            set { _is_wang = value; }
        }

        /// <summary>
        /// Tag 15 is the highest number whose key still fits in one byte, since (15 &lt;&lt; 3) | 2
        /// is 122; tag 16 would need two. Tags 9 to 14 are unused here, so any such field in
        /// incoming data lands in the extension object.
        /// </summary>
        private string _content;
        [ProtoMember(15, IsRequired = true, Name = @"content", DataFormat = DataFormat.Default)]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
