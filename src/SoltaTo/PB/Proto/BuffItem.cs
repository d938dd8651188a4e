/*
 * Describes one buff as a protobuf-net message, with four int fields (cfg_id, id, object_id,
 * object_type) and a nested Progress message in field 5. The int fields default to 0 and are
 * omitted at that value.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"BuffItem")]
    public class BuffItem : IExtensible
    {
        private int _cfg_id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"cfg_id", DataFormat = DataFormat.TwosComplement)]
        public int cfg_id
        {
            get { return _cfg_id; }
            set { _cfg_id = value; }
        }

        private int _id;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _object_id;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"object_id", DataFormat = DataFormat.TwosComplement)]
        public int object_id
        {
            get { return _object_id; }
            set { _object_id = value; }
        }

        private int _object_type;
        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = @"object_type", DataFormat = DataFormat.TwosComplement)]
        public int object_type
        {
            get { return _object_type; }
            set { _object_type = value; }
        }

        /// <summary>
        /// Unlike the other fields this starts as null. It stays null after decoding when field 5
        /// is absent, so callers must check it before reading the Progress.
        /// </summary>
        private Progress _time = null;
        [ProtoMember(5, IsRequired = false, Name = @"time", DataFormat = DataFormat.Default)]
        public Progress time
        {
            get { return _time; }
            set { _time = value; }
        }

        /// <summary>
        /// Keeps fields with undeclared tags from decoded input so they are written back out when
        /// the object is serialised again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
