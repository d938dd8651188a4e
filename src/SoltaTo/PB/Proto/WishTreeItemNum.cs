/*
 * Pair of item_id and num, fields 1 and 2, with no DEF.ID; UseWishTreeItemResp embeds it singly
 * and WishTreeListResp as list entries.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"WishTreeItemNum")]
    public class WishTreeItemNum : IExtensible
    {
        private int _item_id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        /// <summary>
        /// 0 is the default and is omitted, so an entry with num 0 writes only its item_id, or
        /// nothing when both are 0.
        /// </summary>
        private int _num;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
