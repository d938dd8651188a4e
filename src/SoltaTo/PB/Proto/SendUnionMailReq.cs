/*
 * Request under message id 1327 carrying an integer post_id and a string content.
 * SendUnionMailResp, under 1328, has post_id on the same tag plus a num.
 */
using System;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SendUnionMailReq")]
    public class SendUnionMailReq : global::ProtoBuf.IExtensible
    {
        private int _post_id;
        private string _content;
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1327)]
            ID = 1327

        }

        /// <summary>
        /// post_id is required, so it is written even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"post_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int post_id
        {
            get { return _post_id; }
            set { _post_id = value; }
        }
        /// <summary>
        /// content is required and goes out as UTF-8. The setter stores the string as given, and no
        /// length or emptiness check is made here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
