/*
 * Defines an empty request and response pair, numbered 174 and 175, for the scene-entry readiness
 * exchange. Neither class declares a field, so both encode to an empty body and only the DEF
 * number identifies the message.
 */
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
	// 进入场景准备
    [global::System.Serializable, ProtoContract(Name = @"EnterSceneReadyReq")]
    public class EnterSceneReadyReq : IExtensible
    {
        /// <summary>
        /// Still holds any unknown fields a peer sends, so they are written back unchanged.
        /// </summary>
        private IExtension extensionObject;

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 174)]
            ID = 174
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

	// 进入场景准备
    [global::System.Serializable, ProtoContract(Name = @"EnterSceneReadyResp")]
    public class EnterSceneReadyResp : IExtensible
    {
        private IExtension extensionObject;

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 175)]
            ID = 175
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
