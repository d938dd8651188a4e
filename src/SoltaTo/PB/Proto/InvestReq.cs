/*
 * Request carrying a list of ItemsField entries named base_items together with an id, identified
 * by the DEF.ID constant 9048.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"InvestReq")]
    public class InvestReq : IExtensible
    {
        /// <summary>
        /// Never null and exposed without a setter; each ItemsField is written as its own field-1
        /// entry, and decoding appends to any entries already present.
        /// </summary>
        private readonly List<ItemsField> _base_items = new List<ItemsField>();
        [ProtoMember(1, Name = @"base_items", DataFormat = DataFormat.Default)]
        public List<ItemsField> base_items
        {
            get { return _base_items; }
        }

        private int _id;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9048)]
            ID = 9048
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
