/*
 * Describes one sprite-name row with four required fields: an int ID, a string key and two text
 * strings. Every field is written even when empty or zero, and fields this contract does not
 * declare are kept in the extension object.
 */
using System;
using ProtoBuf;
namespace SoltaTo.PB.Table
{
    [Serializable, ProtoContract(Name = @"SpriteNamePB")]
    public class SpriteNamePB : IExtensible
    {
        private int _ID;
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _Key;
        [ProtoMember(2, IsRequired = true, Name = @"Key", DataFormat = DataFormat.Default)]
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        /// <summary>
        /// Chinese and English are independent required strings under tags 3 and 4. Another text
        /// column would need a new, unused tag rather than a reuse of these numbers.
        /// </summary>
        private string _Chinese;
        [ProtoMember(3, IsRequired = true, Name = @"Chinese", DataFormat = DataFormat.Default)]
        public string Chinese
        {
            get { return _Chinese; }
            set { _Chinese = value; }
        }

        private string _English;
        [ProtoMember(4, IsRequired = true, Name = @"English", DataFormat = DataFormat.Default)]
        public string English
        {
            get { return _English; }
            set { _English = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
