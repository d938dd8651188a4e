/*
 * Request message with a bool force in field 1 and an int id in field 2; DEF pairs it with the
 * constant 9028.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"DestoryBuildReq")]
    public class DestoryBuildReq : IExtensible
    {
        /// <summary>
        /// false is the default and is omitted, so only a request with force set to true carries
        /// field 1.
        /// </summary>
        private bool _force;
        [DefaultValue(false)]
        [ProtoMember(1, IsRequired = false, Name = @"force", DataFormat = DataFormat.Default)]
        public bool force
        {
            get { return _force; }
            set { _force = value; }
        }

        /// <summary>
        /// An id of 0 is omitted too, so the body is empty when force is false and id is 0.
        /// </summary>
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
            [ProtoEnum(Name = @"ID", Value = 9028)]
            ID = 9028
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
