/*
 * Request naming a build_id, an ItemsField and a tech_id in fields 1 to 3, with DEF.ID 9156; the
 * two ints are skipped on write at 0 and item_info at null.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UseItemOfSpeedUpResearchReq")]
    public class UseItemOfSpeedUpResearchReq : IExtensible
    {
        /// <summary>
        /// The key byte for this varint field is (1 &lt;&lt; 3) | 0 = 0x08.
        /// </summary>
        private int _build_id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"build_id", DataFormat = DataFormat.TwosComplement)]
        public int build_id
        {
            get { return _build_id; }
            set { _build_id = value; }
        }

        /// <summary>
        /// An embedded message, written length-delimited under key (2 &lt;&lt; 3) | 2 = 0x12; stays
        /// null if the field is not present.
        /// </summary>
        private ItemsField _item_info = null;
        [ProtoMember(2, IsRequired = false, Name = @"item_info", DataFormat = DataFormat.Default)]
        public ItemsField item_info
        {
            get { return _item_info; }
            set { _item_info = value; }
        }

        private int _tech_id;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"tech_id", DataFormat = DataFormat.TwosComplement)]
        public int tech_id
        {
            get { return _tech_id; }
            set { _tech_id = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9156)]
            ID = 9156
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
