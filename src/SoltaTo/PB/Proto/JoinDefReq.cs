/*
 * Defines the protobuf-net message JoinDefReq. It has an int id at field 1, a repeated SoldierInfo
 * list at field 2 and an int take_pet_id at field 3. It also nests a DEF enum whose ID constant is
 * 9054, one below JoinDefResp's 9055.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"JoinDefReq")]
    public class JoinDefReq : IExtensible
    {
        private int _id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The list has no setter. protobuf-net therefore deserializes by adding each field-2 entry
        /// to this existing instance, and callers fill it with Add. An empty list writes nothing
        /// and reads back empty, not null.
        /// </summary>
        private readonly List<SoldierInfo> _soldiers = new List<SoldierInfo>();
        [ProtoMember(2, Name = @"soldiers", DataFormat = DataFormat.Default)]
        public List<SoldierInfo> soldiers
        {
            get { return _soldiers; }
        }

        private int _take_pet_id;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"take_pet_id", DataFormat = DataFormat.TwosComplement)]
        public int take_pet_id
        {
            get { return _take_pet_id; }
            set { _take_pet_id = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9054)]
            ID = 9054
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
