/*
 * Response message reporting defenders_num and defenders_num_max as ints in fields 1 and 2, with
 * DEF pairing it with 9025. DefenseListResp repeats both counts at tags 2 and 3 after its troop
 * list.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"DefenseInfoResp")]
    public class DefenseInfoResp : IExtensible
    {
        /// <summary>
        /// Nothing here ties defenders_num to defenders_num_max: any pair of ints, including one
        /// where the first exceeds the second, encodes and decodes unchanged.
        /// </summary>
        private int _defenders_num;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"defenders_num", DataFormat = DataFormat.TwosComplement)]
        public int defenders_num
        {
            get { return _defenders_num; }
            set { _defenders_num = value; }
        }

        private int _defenders_num_max;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"defenders_num_max", DataFormat = DataFormat.TwosComplement)]
        public int defenders_num_max
        {
            get { return _defenders_num_max; }
            set { _defenders_num_max = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9025)]
            ID = 9025
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
