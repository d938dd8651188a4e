/*
 * Pairs an int box_id (field 1) with a bool state (field 2) in a protobuf-net message;
 * DailyTaskListResp carries a list of these in its stateItem field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"BoxState")]
    public class BoxState : IExtensible
    {
        private int _box_id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"box_id", DataFormat = DataFormat.TwosComplement)]
        public int box_id
        {
            get { return _box_id; }
            set { _box_id = value; }
        }

        /// <summary>
        /// false is the DefaultValue and is not written, so only a true state adds field 2 to the
        /// encoding.
        /// </summary>
        private bool _state;
        [DefaultValue(false)]
        [ProtoMember(2, IsRequired = false, Name = @"state", DataFormat = DataFormat.Default)]
        public bool state
        {
            get { return _state; }
            set { _state = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
