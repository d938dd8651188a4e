/*
 * Reply to a mail deletion under message id 1317. It lists integer mail ids and a second list of
 * full Mail objects named tail_mails.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DeleteMailResp")]
    public class DeleteMailResp : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<int> _mail_ids = new global::System.Collections.Generic.List<int>();
        private readonly global::System.Collections.Generic.List<Mail> _tail_mails = new global::System.Collections.Generic.List<Mail>();
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1317)]
            ID = 1317

        }

        /// <summary>
        /// Both lists are readonly fields filled in place, so deserialization appends to them. Each
        /// integer id goes out as its own tag-1 varint because the field is not packed.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"mail_ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> mail_ids
        {
            get { return _mail_ids; }
        }

        [global::ProtoBuf.ProtoMember(2, Name = @"tail_mails", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Mail> tail_mails
        {
            get { return _tail_mails; }
        }
        /// <summary>
        /// Holds wire fields whose tags this class does not declare, so they survive a round trip.
        /// The Extensible helper creates this object only when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
