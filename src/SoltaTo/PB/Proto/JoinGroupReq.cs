/*
 * Defines JoinGroupReq, whose only field is the int gid at field 1, with DEF.ID 9056.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"JoinGroupReq")]
    public class JoinGroupReq : IExtensible
    {
        private int _gid;
        /// <summary>
        /// A gid of 0 equals the default and is not written. The receiver therefore cannot tell a
        /// gid of 0 from one that was left unset.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"gid", DataFormat = DataFormat.TwosComplement)]
        public int gid
        {
            get { return _gid; }
            set { _gid = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9056)]
            ID = 9056
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
