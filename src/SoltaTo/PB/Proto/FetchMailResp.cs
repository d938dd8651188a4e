/*
 * Reply to a mail fetch under message id 1301. It carries the type, a total and a list of Mail
 * objects.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FetchMailResp")]
    public class FetchMailResp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The field declaration order differs from the wire order. protobuf-net goes by tag
        /// numbers, so type is 1, total is 2 and mails is 3.
        /// </summary>
        private int _type;
        private readonly global::System.Collections.Generic.List<Mail> _mails = new global::System.Collections.Generic.List<Mail>();
        private int _total;
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1301)]
            ID = 1301

        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// total is a separate required number and is not derived from mails.Count anywhere in this
        /// class, so the two values can differ.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int total
        {
            get { return _total; }
            set { _total = value; }
        }
        /// <summary>
        /// Each Mail is written as a length-delimited embedded message under tag 3, and the list is
        /// appended to during deserialization.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"mails", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Mail> mails
        {
            get { return _mails; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
