/*
 * Response message with a bool is_test, an int test_code and an int union_id in fields 1 to 3; DEF
 * pairs it with the constant 9021.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"CreateUnionResp")]
    public class CreateUnionResp : IExtensible
    {
        private bool _is_test;
        [DefaultValue(false)]
        [ProtoMember(1, IsRequired = false, Name = @"is_test", DataFormat = DataFormat.Default)]
        public bool is_test
        {
            get { return _is_test; }
            set { _is_test = value; }
        }

        /// <summary>
        /// test_code and union_id both default to 0 and are omitted at 0, so a decoded response
        /// that lacks either reads back as 0.
        /// </summary>
        private int _test_code;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"test_code", DataFormat = DataFormat.TwosComplement)]
        public int test_code
        {
            get { return _test_code; }
            set { _test_code = value; }
        }

        /// <summary>
        /// Same field name as ApplyResp.union_id but at tag 3 here rather than 2; the tags, not the
        /// names, decide the wire layout.
        /// </summary>
        private int _union_id;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"union_id", DataFormat = DataFormat.TwosComplement)]
        public int union_id
        {
            get { return _union_id; }
            set { _union_id = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9021)]
            ID = 9021
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
