/*
 * Wraps the daily task table as one repeated field at tag 1 holding DailyTaskPB rows in stored
 * order. The readonly list is filled by appending during deserialization.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace SoltaTo.PB.Table
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DailyTaskData")]
    public  class DailyTaskData : global::ProtoBuf.IExtensible
    {
        private readonly List<DailyTaskPB> _dailyTaskPB = new List<DailyTaskPB>();
        [global::ProtoBuf.ProtoMember(1, Name = @"dailyTaskPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<DailyTaskPB> dailyTaskPB
        {
            get { return _dailyTaskPB; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
