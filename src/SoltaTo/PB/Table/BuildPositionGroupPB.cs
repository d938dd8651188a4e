/*
 * Holds one row of the build-position group table. ID, OpenLv, AreaId and PayType are required
 * varint ints at tags 1, 2, 4 and 5, so each is written even when 0. OpenNeed at tag 3 is a
 * repeated list of ItemField sub-messages, and BuildPositionGroupData collects the rows.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace SoltaTo.PB.Table
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuildPositionGroupPB")]
    public  class BuildPositionGroupPB : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Declared first but serialized at tag 3. The order of fields in the class has no effect
        /// on the wire; only the tag numbers do.
        /// </summary>
        private readonly List<ItemField> _OpenNeed = new List<ItemField>();
        private int _ID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _OpenLv;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"OpenLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int OpenLv
        {
            get { return _OpenLv; }
            set { _OpenLv = value; }
        }
        /// <summary>
        /// No IsRequired is given, so it stays optional. An empty list writes nothing, and a row
        /// without tag 3 leaves the list empty, not null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"OpenNeed", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ItemField> OpenNeed
        {
            get { return _OpenNeed; }
        }
        
        private int _AreaId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"AreaId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int AreaId
        {
            get { return _AreaId; }
            set { _AreaId = value; }
        }
        private int _PayType;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"PayType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PayType
        {
            get { return _PayType; }
            set { _PayType = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
