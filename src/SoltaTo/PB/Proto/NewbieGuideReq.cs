/*
 * Defines the newbie-guide request and response, numbered 176 and 177, each carrying a single
 * required integer id at tag 1. The two classes have the same field layout, so the same bytes
 * decode into either one; only their DEF numbers differ.
 */
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
	// 新手引导
    [global::System.Serializable, ProtoContract(Name = @"NewbieGuideReq")]
    public class NewbieGuideReq : IExtensible
    {
        private int _id;
        private IExtension extensionObject;

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 176)]
            ID = 176
        }

        /// <summary>
        /// Required, so an id of 0 is written rather than omitted; under TwosComplement a negative
        /// id costs ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

	// 新手引导
    [global::System.Serializable, ProtoContract(Name = @"NewbieGuideResp")]
    public class NewbieGuideResp : IExtensible
    {
        private int _id;
        private IExtension extensionObject;

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 177)]
            ID = 177
        }

        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
