/*
 * Wraps the daily task reward table as one repeated sub-message field at tag 1 holding
 * DailyTaskRewardPB rows in stored order. The setter-less readonly list is appended to when
 * reading.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace SoltaTo.PB.Table {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DailyTaskRewardData")]
    public class DailyTaskRewardData : global::ProtoBuf.IExtensible
    {
        private readonly List<DailyTaskRewardPB> _dailyTaskRewardPB = new List<DailyTaskRewardPB>();
        [global::ProtoBuf.ProtoMember(1, Name = @"dailyTaskRewardPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<DailyTaskRewardPB> dailyTaskRewardPB
        {
            get { return _dailyTaskRewardPB; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
