/*
 * Request message holding only a repeated list of ItemsField entries in field 1, with the nested
 * DEF enum pairing it with the constant 2002.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"BuyItemReq")]
    public class BuyItemReq : IExtensible
    {
        /// <summary>
        /// Has no setter and is never null; an empty list is written as no field 1 at all.
        /// </summary>
        private readonly List<ItemsField> _iteminfo = new List<ItemsField>();
        [ProtoMember(1, Name = @"iteminfo", DataFormat = DataFormat.Default)]
        public List<ItemsField> iteminfo
        {
            get { return _iteminfo; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 2002)]
            ID = 2002
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
