/*
 * Defines MoveCityReq, with DEF.ID 9064, whose only field is a nested Position at field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"MoveCityReq")]
    public class MoveCityReq : IExtensible
    {
        /// <summary>
        /// pos is null until it is set or read. A null pos is not written, so the message then
        /// serializes to no field data at all.
        /// </summary>
        private Position _pos = null;
        [ProtoMember(1, IsRequired = false, Name = @"pos", DataFormat = DataFormat.Default)]
        public Position pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9064)]
            ID = 9064
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
