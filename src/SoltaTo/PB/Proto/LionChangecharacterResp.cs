/*
 * Reply with message id 3616 that has the same fields and tag numbers as LionChangecharacterReq.
 */
using System;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LionChangecharacterResp")]
    public class LionChangecharacterResp : global::ProtoBuf.IExtensible
    {
        private int _lion_id;
        private int _character_id;
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3616)]
            ID = 3616

        }

        /// <summary>
        /// Tag 1 is required, so lion_id goes out as a varint on serialize even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"lion_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lion_id
        {
            get { return _lion_id; }
            set { _lion_id = value; }
        }
        /// <summary>
        /// This field is optional with DefaultValue 0. Setting character_id to 0 sends nothing for
        /// tag 2, and the reader sees 0 either way, so 0 and "not sent" look the same after a round
        /// trip.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"character_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int character_id
        {
            get { return _character_id; }
            set { _character_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
