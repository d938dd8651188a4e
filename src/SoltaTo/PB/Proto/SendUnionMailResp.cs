/*
 * Reply with message id 1328 that returns a post_id and a num, both required integers.
 */
using System;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SendUnionMailResp")]
    public class SendUnionMailResp : global::ProtoBuf.IExtensible
    {
        private int _post_id;
        private int _num;
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1328)]
            ID = 1328

        }

        /// <summary>
        /// post_id sits on tag 1 here and in SendUnionMailReq, so the two messages share that field
        /// number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"post_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int post_id
        {
            get { return _post_id; }
            set { _post_id = value; }
        }
        /// <summary>
        /// num is a plain int set by whoever builds the reply. Nothing in this class derives it,
        /// and it is written even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
