/*
 * Defines PVEStageBattleResp, with DEF.ID 9075. Its fields are hurt_num, hurt_percent, a repeated
 * ItemsField list, remain_num, a bool result and star. Scalars at 0 or false are not written, so a
 * reader sees those defaults for any omitted field.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"PVEStageBattleResp")]
    public class PVEStageBattleResp : IExtensible
    {
        /// <summary>
        /// hurt_num and hurt_percent are independent ints, and neither is computed from the other
        /// here. hurt_percent has no range limit in this class.
        /// </summary>
        private int _hurt_num;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"hurt_num", DataFormat = DataFormat.TwosComplement)]
        public int hurt_num
        {
            get { return _hurt_num; }
            set { _hurt_num = value; }
        }

        private int _hurt_percent;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"hurt_percent", DataFormat = DataFormat.TwosComplement)]
        public int hurt_percent
        {
            get { return _hurt_percent; }
            set { _hurt_percent = value; }
        }

        /// <summary>
        /// items is get-only and filled by appending during deserialization. No items means nothing
        /// is written, and the list reads back empty rather than null.
        /// </summary>
        private readonly List<ItemsField> _items = new List<ItemsField>();
        [ProtoMember(3, Name = @"items", DataFormat = DataFormat.Default)]
        public List<ItemsField> items
        {
            get { return _items; }
        }

        private int _remain_num;
        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = @"remain_num", DataFormat = DataFormat.TwosComplement)]
        public int remain_num
        {
            get { return _remain_num; }
            set { _remain_num = value; }
        }

        /// <summary>
        /// result defaults to false and is omitted when false, so only a true result is sent.
        /// </summary>
        private bool _result;
        [DefaultValue(false)]
        [ProtoMember(5, IsRequired = false, Name = @"result", DataFormat = DataFormat.Default)]
        public bool result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// star is a signed varint with no bounds enforced here. A star of 0 is not written.
        /// </summary>
        private int _star;
        [DefaultValue(0)]
        [ProtoMember(6, IsRequired = false, Name = @"star", DataFormat = DataFormat.TwosComplement)]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9075)]
            ID = 9075
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
