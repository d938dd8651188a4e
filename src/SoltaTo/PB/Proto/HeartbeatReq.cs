/*
 * Declares three protobuf-net messages: an empty heartbeat request and response numbered 178 and
 * 179, and a kick-out push numbered 199 that carries a single integer result. The heartbeat pair
 * has no fields, so their encoded bodies are empty and only the DEF number distinguishes them.
 */
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
	// 心跳
    [global::System.Serializable, ProtoContract(Name = @"HeartbeatReq")]
    public class HeartbeatReq : IExtensible
    {
        private IExtension extensionObject;

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 178)]
            ID = 178
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

	// 心跳
    [global::System.Serializable, ProtoContract(Name = @"HeartbeatResp")]
    public class HeartbeatResp : IExtensible
    {
        private IExtension extensionObject;

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 179)]
            ID = 179
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Unlike the heartbeat classes, this push has no paired number. Its one field is required, so
    /// a result of 0 is still written, as key byte 0x08 followed by 0x00.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name = @"KickOutPush")]
    public class KickOutPush : IExtensible
    {
        private int _result;
        private IExtension extensionObject;

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 199)]
            ID = 199
        }

        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
