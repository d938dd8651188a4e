/*
 * Describes one stuff row as a protobuf-net contract with eight required fields. Six are ints
 * written as varints and two are strings written length-delimited. Every field is written even at
 * its default, and undeclared fields are kept in the extension object so a round trip keeps them.
 */
using System;
using ProtoBuf;
namespace SoltaTo.PB.Table
{
    [Serializable, ProtoContract(Name = @"StuffPB")]
    public class StuffPB : IExtensible
    {
        private int _ID;
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _Name;
        [ProtoMember(2, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private int _Type;
        [ProtoMember(3, IsRequired = true, Name = @"Type", DataFormat = DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        private string _Icon;
        [ProtoMember(4, IsRequired = true, Name = @"Icon", DataFormat = DataFormat.Default)]
        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }

        private int _Quality;
        [ProtoMember(5, IsRequired = true, Name = @"Quality", DataFormat = DataFormat.TwosComplement)]
        public int Quality
        {
            get { return _Quality; }
            set { _Quality = value; }
        }

        /// <summary>
        /// LimitNum, NeedStuff and UpStuff are plain ints with no range check here. Zero is written
        /// like any other value because the members are required.
        /// </summary>
        private int _LimitNum;
        [ProtoMember(6, IsRequired = true, Name = @"LimitNum", DataFormat = DataFormat.TwosComplement)]
        public int LimitNum
        {
            get { return _LimitNum; }
            set { _LimitNum = value; }
        }

        private int _NeedStuff;
        [ProtoMember(7, IsRequired = true, Name = @"NeedStuff", DataFormat = DataFormat.TwosComplement)]
        public int NeedStuff
        {
            get { return _NeedStuff; }
            set { _NeedStuff = value; }
        }

        private int _UpStuff;
        [ProtoMember(8, IsRequired = true, Name = @"UpStuff", DataFormat = DataFormat.TwosComplement)]
        public int UpStuff
        {
            get { return _UpStuff; }
            set { _UpStuff = value; }
        }
        /// <summary>
        /// Null until requested with createIfMissing true. Once created, it keeps unknown fields
        /// for the next write.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
