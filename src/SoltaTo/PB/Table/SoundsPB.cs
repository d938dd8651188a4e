/*
 * Describes one sound row with three required fields: an int ID, a string resource name and an int
 * loop code. Each field is written even at its default, and unknown fields are kept for round
 * trips.
 */
using System;
using ProtoBuf;
namespace SoltaTo.PB.Table
{
    [Serializable, ProtoContract(Name = @"SoundsPB")]
    public class SoundsPB : IExtensible
    {
        private int _ID;
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _ResName;
        [ProtoMember(2, IsRequired = true, Name = @"ResName", DataFormat = DataFormat.Default)]
        public string ResName
        {
            get { return _ResName; }
            set { _ResName = value; }
        }

        /// <summary>
        /// Any int round-trips here. The set of valid loop codes is not checked by this class, and
        /// a negative code costs ten bytes.
        /// </summary>
        private int _LoopType;
        [ProtoMember(3, IsRequired = true, Name = @"LoopType", DataFormat = DataFormat.TwosComplement)]
        public int LoopType
        {
            get { return _LoopType; }
            set { _LoopType = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
