/*
 * Describes one PVE stage road record as a protobuf-net message: an int ID, an int group and three
 * text values, tagged 1 to 5. An extension store lets fields the class does not declare survive
 * being read and written back.
 */
using System;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
    [Serializable, ProtoContract(Name = @"PveStageRoadPB")]
    public class PveStageRoadPB : IExtensible
    {
        private int _ID;
        /// <summary>
        /// Tag 1, not the property name, identifies this value in the encoded bytes, so changing a
        /// tag number breaks data already written. IsRequired makes the value be written even when
        /// it is 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private int _Group;
        [ProtoMember(2, IsRequired = true, Name = @"Group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Group
        {
            get { return _Group; }
            set { _Group = value; }
        }
        private string _X;
        [ProtoMember(3, IsRequired = true, Name = @"X", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string X
        {
            get { return _X; }
            set { _X = value; }
        }
        private string _Y;
        [ProtoMember(4, IsRequired = true, Name = @"Y", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Y
        {
            get { return _Y; }
            set { _Y = value; }
        }
        private string _Rotation;
        [ProtoMember(5, IsRequired = true, Name = @"Rotation", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Rotation
        {
            get { return _Rotation; }
            set { _Rotation = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    }

}
