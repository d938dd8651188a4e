/*
 * Describes a player as a protobuf-net message. Fields 1 to 3 hold the player's own icon, id and
 * name, and fields 4 to 6 hold the icon, id and name of its union. Every field is optional and
 * defaults to 0 or the empty string, and a default value is not written, so a player with no union
 * adds nothing for fields 4 to 6.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"BitPlayer")]
    public class BitPlayer : IExtensible
    {
        private int _icon;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"icon", DataFormat = DataFormat.TwosComplement)]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        private int _id;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _name = "";
        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _union_icon;
        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = @"union_icon", DataFormat = DataFormat.TwosComplement)]
        public int union_icon
        {
            get { return _union_icon; }
            set { _union_icon = value; }
        }

        private int _union_id;
        [DefaultValue(0)]
        [ProtoMember(5, IsRequired = false, Name = @"union_id", DataFormat = DataFormat.TwosComplement)]
        public int union_id
        {
            get { return _union_id; }
            set { _union_id = value; }
        }

        /// <summary>
        /// Empty rather than null by default, so readers can use union_name without a null check
        /// when the sender omitted it.
        /// </summary>
        private string _union_name = "";
        [DefaultValue("")]
        [ProtoMember(6, IsRequired = false, Name = @"union_name", DataFormat = DataFormat.Default)]
        public string union_name
        {
            get { return _union_name; }
            set { _union_name = value; }
        }

        /// <summary>
        /// Holds fields whose tags are not declared above; GetExtensionObject creates it only when
        /// asked to.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
