/*
 * Defines the sign-in gift table for protobuf-net: SignInGiftData holds rows as repeated field 1,
 * and each SignInGiftPB row has an int ID, a Day string and a Gift of type KvList, all required
 * and tagged 1 to 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{

    [Serializable, ProtoContract(Name = @"SignInGiftData")]
    public class SignInGiftData : IExtensible
    {
        /// <summary>
        /// Get-only; decoding adds rows to this list.
        /// </summary>
        private readonly List<SignInGiftPB> _signInGiftPB = new List<SignInGiftPB>();
        [ProtoMember(1, Name = @"signInGiftPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SignInGiftPB> signInGiftPB
        {
            get { return _signInGiftPB; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    }

    [Serializable, ProtoContract(Name = @"SignInGiftPB")]
    public class SignInGiftPB : IExtensible
    {
        private int _ID;
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _Day;
        /// <summary>
        /// Day is text, not an int, so the serializer stores whatever string it holds without
        /// checking it.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"Day", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Day
        {
            get { return _Day; }
            set { _Day = value; }
        }
        private KvList _Gift;
        /// <summary>
        /// Gift holds a KvList value under tag 3, encoded with that type's own format.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"Gift", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public KvList Gift
        {
            get { return _Gift; }
            set { _Gift = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
