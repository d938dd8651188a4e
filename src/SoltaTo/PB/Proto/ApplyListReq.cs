using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    /// <summary>
    /// DEF.ID 1413 sits outside the 9000-series ids most neighbours here use.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ApplyListReq")]
    public class ApplyListReq : IExtensible
    {
        /// <summary>
        /// A page of 0 is the default and is not written.
        /// </summary>
        private int _page;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"page", DataFormat = DataFormat.TwosComplement)]
        public int page
        {
            get { return _page; }
            set { _page = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 1413)]
            ID = 1413
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
