/*
 * One row of the build-position table with three required varint ints: ID, About and Group at tags
 * 1 to 3. Because they are required, each is written even when it holds 0.
 */
using System;
using ProtoBuf;
namespace SoltaTo.PB.Table
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuildPositionPB")]
    public  class BuildPositionPB : global::ProtoBuf.IExtensible
    {
        private int _ID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _About;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"About", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int About
        {
            get { return _About; }
            set { _About = value; }
        }
        private int _Group;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Group
        {
            get { return _Group; }
            set { _Group = value; }
        }
        /// <summary>
        /// Keeps any fields read under tags other than 1 to 3, so rewriting a row does not lose
        /// them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
