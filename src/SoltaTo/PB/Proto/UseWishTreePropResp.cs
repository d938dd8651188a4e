/*
 * Response holding a single count in field 1, under DEF.ID 9161.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UseWishTreePropResp")]
    public class UseWishTreePropResp : IExtensible
    {
        /// <summary>
        /// 0 is not written, so an empty body decodes to count 0. Example: count 2 encodes as 0x08
        /// 0x02.
        /// </summary>
        private int _count;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9161)]
            ID = 9161
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
