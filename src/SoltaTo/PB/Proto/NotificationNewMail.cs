/*
 * Push message with id 1326 that delivers one Mail under the field name mail_envelope. The same
 * Mail type also appears in FetchMailResp.mails and DeleteMailResp.tail_mails.
 */
using System;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"NotificationNewMail")]
    public class NotificationNewMail : global::ProtoBuf.IExtensible
    {
        private Mail _mail_envelope;
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1326)]
            ID = 1326

        }

        /// <summary>
        /// Required tag 1 holds the full Mail object as an embedded message. The setter stores the
        /// reference as given, without validation.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mail_envelope", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Mail mail_envelope
        {
            get { return _mail_envelope; }
            set { _mail_envelope = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
