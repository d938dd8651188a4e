/*
 * Carries one MailRoserInfo as a protobuf-net message. The message is identified by the number
 * 1319 in its nested DEF enum, which is a type-level constant and not a serialized field.
 */
using System;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CollectionResultMailRemind")]
    public class CollectionResultMailRemind : global::ProtoBuf.IExtensible
    {
        private MailRoserInfo _collectionInfo;
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1319)]
            ID = 1319

        }

        /// <summary>
        /// Tag 1 is marked required, so protobuf-net writes it on serialize. The getter and setter
        /// pass the reference straight through, with no copy and no null check.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"collectionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MailRoserInfo collectionInfo
        {
            get { return _collectionInfo; }
            set { _collectionInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
