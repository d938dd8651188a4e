/*
 * Request that pairs a lion_id with a character_id under message id 3615. LionChangecharacterResp
 * mirrors the same two fields and tags under 3616.
 */
using System;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LionChangecharacterReq")]
    public class LionChangecharacterReq : global::ProtoBuf.IExtensible
    {
        private int _lion_id;
        private int _character_id;
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3615)]
            ID = 3615

        }

        /// <summary>
        /// lion_id is required, so it is always written, even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"lion_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lion_id
        {
            get { return _lion_id; }
            set { _lion_id = value; }
        }
        /// <summary>
        /// character_id is optional with a default of 0, so a value of 0 is left off the wire and
        /// an absent field reads back as 0. A receiver cannot tell an explicit 0 from a missing
        /// field.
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
