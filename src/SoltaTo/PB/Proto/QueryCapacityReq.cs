/*
 * Declares a capacity query: an empty request numbered 172, and a response numbered 173 that holds
 * one optional integer capacity. protobuf-net reads and writes both like the other messages in
 * this namespace.
 */
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
	// 查询容量
    [global::System.Serializable, ProtoContract(Name = @"QueryCapacityReq")]
    public class QueryCapacityReq : IExtensible
    {
        private IExtension extensionObject;

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 172)]
            ID = 172
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

	// 查询容量
    [global::System.Serializable, ProtoContract(Name = @"QueryCapacityResp")]
    public class QueryCapacityResp : IExtensible
    {
        private int _capacity;
        private IExtension extensionObject;

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 173)]
            ID = 173
        }

        /// <summary>
        /// Optional with a default of zero: a capacity of 0 is not written at all, and a missing
        /// tag 1 reads back as 0, so a zero value and an absent one can't be told apart.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"capacity", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int capacity
        {
            get { return _capacity; }
            set { _capacity = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
