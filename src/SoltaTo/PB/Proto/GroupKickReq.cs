/*
 * Request holding two integers, id and pid, identified by the DEF.ID constant 9040; either one is
 * left off the wire when it is 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"GroupKickReq")]
    public class GroupKickReq : IExtensible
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
        /// id is tag 1 and pid is tag 2; swapping the numbers would make previously encoded data
        /// decode into the wrong properties.
        /// </summary>
        private int _pid;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"pid", DataFormat = DataFormat.TwosComplement)]
        public int pid
        {
            get { return _pid; }
            set { _pid = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9040)]
            ID = 9040
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
