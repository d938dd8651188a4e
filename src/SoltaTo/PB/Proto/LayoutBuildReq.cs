/*
 * Defines LayoutBuildReq, with DEF.ID 9060. It has an int cfg_id at field 1 and a nested Position
 * message at field 2, and each is written only when it differs from its default.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"LayoutBuildReq")]
    public class LayoutBuildReq : IExtensible
    {
        private int _cfg_id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"cfg_id", DataFormat = DataFormat.TwosComplement)]
        public int cfg_id
        {
            get { return _cfg_id; }
            set { _cfg_id = value; }
        }

        /// <summary>
        /// pos is written as a length-prefixed sub-message only when it is not null. After
        /// deserializing, it stays null if field 2 was absent, so readers must check for null
        /// before using it.
        /// </summary>
        private Position _pos = null;
        [ProtoMember(2, IsRequired = false, Name = @"pos", DataFormat = DataFormat.Default)]
        public Position pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9060)]
            ID = 9060
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
