/*
 * Describes one notice as a protobuf-net message. id, type and content are always written, while
 * color, tag, param1 and param2 are optional and are left out while they still hold their
 * defaults. On read, an absent optional field keeps the value its backing field starts with, which
 * matches each DefaultValue.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"Notice")]
    public class Notice : IExtensible
    {
        private int _id;
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private NoticeType _type;
        /// <summary>
        /// The type is written as the varint of its enum number, in the same TwosComplement form as
        /// the int fields.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public NoticeType type
        {
            get { return _type; }
            set { _type = value; }
        }

        private string _content;
        [ProtoMember(3, IsRequired = true, Name = @"content", DataFormat = DataFormat.Default)]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }

        private int _color;
        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = @"color", DataFormat = DataFormat.TwosComplement)]
        public int color
        {
            get { return _color; }
            set { _color = value; }
        }

        private int _tag;
        [DefaultValue(0)]
        [ProtoMember(5, IsRequired = false, Name = @"tag", DataFormat = DataFormat.TwosComplement)]
        public int tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        private int _param1;
        [DefaultValue(0)]
        [ProtoMember(6, IsRequired = false, Name = @"param1", DataFormat = DataFormat.TwosComplement)]
        public int param1
        {
            get { return _param1; }
            set { _param1 = value; }
        }

        /// <summary>
        /// Unlike the other optional fields, param2 is a string. Its initializer and its
        /// DefaultValue are the same, so an unchanged param2 is not sent, and a missing one reads
        /// back as that same value rather than null.
        /// </summary>
        private string _param2 = "";
        [DefaultValue("")]
        [ProtoMember(7, IsRequired = false, Name = @"param2", DataFormat = DataFormat.Default)]
        public string param2
        {
            get { return _param2; }
            set { _param2 = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
