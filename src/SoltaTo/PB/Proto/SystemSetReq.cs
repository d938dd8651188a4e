/*
 * Defines the system-settings request, numbered 200, which wraps one SystemSetInfo message at tag
 * 1, and its empty response, numbered 201.
 */
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
	// 系统设置
    [global::System.Serializable, ProtoContract(Name = @"SystemSetReq")]
    public class SystemSetReq : IExtensible
    {
        private SystemSetInfo _system_set;
        private IExtension extensionObject;

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 200)]
            ID = 200
        }

        /// <summary>
        /// DataFormat.Default writes the nested SystemSetInfo as a length-delimited sub-message
        /// under key byte 0x0A. The backing field stays null until it is assigned or read.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"system_set", DataFormat = DataFormat.Default)]
        public SystemSetInfo system_set
        {
            get { return _system_set; }
            set { _system_set = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    // 系统设置返回
    [global::System.Serializable, ProtoContract(Name = @"SystemSetResp")]
    public class SystemSetResp : IExtensible
    {
        /// <summary>
        /// Declares no fields, so the response body is empty apart from any unknown fields kept in
        /// the extension object.
        /// </summary>
        private IExtension extensionObject;

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 201)]
            ID = 201
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
