/*
 * Pairs a task_id with its finished_num count as fields 2 and 1 of a protobuf-net message;
 * DailyTaskListResp carries a list of these in its item field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"DailyTaskItem")]
    public class DailyTaskItem : IExtensible
    {
        /// <summary>
        /// Takes tag 1 because it is declared before task_id, which takes tag 2; a count of 0 is
        /// omitted.
        /// </summary>
        private int _finished_num;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"finished_num", DataFormat = DataFormat.TwosComplement)]
        public int finished_num
        {
            get { return _finished_num; }
            set { _finished_num = value; }
        }

        private int _task_id;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"task_id", DataFormat = DataFormat.TwosComplement)]
        public int task_id
        {
            get { return _task_id; }
            set { _task_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
