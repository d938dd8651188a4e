/*
 * Defines MapLabel, which has a string name at field 1, a nested Position at field 2 and an int
 * type at field 3. It declares no DEF.ID.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"MapLabel")]
    public class MapLabel : IExtensible
    {
        private string _name = "";
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// position defaults to null and is written only when set. A label read without field 2
        /// keeps a null position.
        /// </summary>
        private Position _position = null;
        [ProtoMember(2, IsRequired = false, Name = @"position", DataFormat = DataFormat.Default)]
        public Position position
        {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>
        /// type is a plain int with no range checks here. A value of 0 is omitted on the wire.
        /// </summary>
        private int _type;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
