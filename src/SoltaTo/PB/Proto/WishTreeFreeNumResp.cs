/*
 * Response holding one free_num in field 1, under DEF.ID 9167.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"WishTreeFreeNumResp")]
    public class WishTreeFreeNumResp : IExtensible
    {
        /// <summary>
        /// Absent and 0 read back the same, and a negative value would take ten bytes as a varint.
        /// Example: free_num 3 is sent as 0x08 0x03.
        /// </summary>
        private int _free_num;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"free_num", DataFormat = DataFormat.TwosComplement)]
        public int free_num
        {
            get { return _free_num; }
            set { _free_num = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9167)]
            ID = 9167
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
