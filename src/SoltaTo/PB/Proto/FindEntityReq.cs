using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"FindEntityReq")]
    public class FindEntityReq : IExtensible
    {
        /// <summary>
        /// Request carrying a single optional cfg_id, identified by the DEF.ID constant 9036.
        /// </summary>
        private int _cfg_id;
        /// <summary>
        /// A cfg_id of 0 equals the default and is not written, so the receiver sees the field as
        /// absent.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"cfg_id", DataFormat = DataFormat.TwosComplement)]
        public int cfg_id
        {
            get { return _cfg_id; }
            set { _cfg_id = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9036)]
            ID = 9036
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
