/*
 * Response with two WishTreeItemNum sub-messages, one ItemsField and three int counters, fields 1
 * to 6, under DEF.ID 9159. Reference fields start null and stay null when absent; int fields read
 * back as 0 when absent, since 0 is their default and is never written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UseWishTreeItemResp")]
    public class UseWishTreeItemResp : IExtensible
    {
        /// <summary>
        /// A single item here; WishTreeListResp holds a list under the same name.
        /// </summary>
        private WishTreeItemNum _itemClickInfo = null;
        [ProtoMember(1, IsRequired = false, Name = @"itemClickInfo", DataFormat = DataFormat.Default)]
        public WishTreeItemNum itemClickInfo
        {
            get { return _itemClickInfo; }
            set { _itemClickInfo = value; }
        }

        /// <summary>
        /// Null unless the input carries field 2.
        /// </summary>
        private ItemsField _item_reward = null;
        [ProtoMember(2, IsRequired = false, Name = @"item_reward", DataFormat = DataFormat.Default)]
        public ItemsField item_reward
        {
            get { return _item_reward; }
            set { _item_reward = value; }
        }

        /// <summary>
        /// The class keeps no relation between remain_free_num, remain_prop_num and
        /// remain_total_num; each is set and read on its own.
        /// </summary>
        private int _remain_free_num;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"remain_free_num", DataFormat = DataFormat.TwosComplement)]
        public int remain_free_num
        {
            get { return _remain_free_num; }
            set { _remain_free_num = value; }
        }

        private int _remain_prop_num;
        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = @"remain_prop_num", DataFormat = DataFormat.TwosComplement)]
        public int remain_prop_num
        {
            get { return _remain_prop_num; }
            set { _remain_prop_num = value; }
        }

        private int _remain_total_num;
        [DefaultValue(0)]
        [ProtoMember(5, IsRequired = false, Name = @"remain_total_num", DataFormat = DataFormat.TwosComplement)]
        public int remain_total_num
        {
            get { return _remain_total_num; }
            set { _remain_total_num = value; }
        }

        /// <summary>
        /// Length-delimited under key (6 &lt;&lt; 3) | 2 = 0x32; null is skipped on write.
        /// </summary>
        private WishTreeItemNum _useGoldInfo = null;
        [ProtoMember(6, IsRequired = false, Name = @"useGoldInfo", DataFormat = DataFormat.Default)]
        public WishTreeItemNum useGoldInfo
        {
            get { return _useGoldInfo; }
            set { _useGoldInfo = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9159)]
            ID = 9159
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
