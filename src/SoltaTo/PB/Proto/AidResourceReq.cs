using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"AidResourceReq")]
    public class AidResourceReq : IExtensible
    {
        /// <summary>
        /// A castle_id of 0 is not sent.
        /// </summary>
        private int _castle_id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"castle_id", DataFormat = DataFormat.TwosComplement)]
        public int castle_id
        {
            get { return _castle_id; }
            set { _castle_id = value; }
        }

        /// <summary>
        /// Readonly and getter-only: decoding appends items to this list, which is never null and
        /// stays empty when no items arrive.
        /// </summary>
        private readonly List<ItemsField> _items = new List<ItemsField>();
        [ProtoMember(2, Name = @"items", DataFormat = DataFormat.Default)]
        public List<ItemsField> items
        {
            get { return _items; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9002)]
            ID = 9002
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
