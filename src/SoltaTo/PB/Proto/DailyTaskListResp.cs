/*
 * Response message combining two int times, open_time and end_time, a total_score, a list of
 * DailyTaskItem entries and a list of BoxState entries. Scalars are omitted at 0, and each list is
 * written as one repeated entry per element, so an empty list contributes nothing. DEF pairs the
 * type with 9023.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"DailyTaskListResp")]
    public class DailyTaskListResp : IExtensible
    {
        private int _end_time;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"end_time", DataFormat = DataFormat.TwosComplement)]
        public int end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }

        /// <summary>
        /// Both lists are read-only and created with the object, so they are never null and
        /// decoding appends into them. Merging into an existing instance adds to the entries
        /// already present.
        /// </summary>
        private readonly List<DailyTaskItem> _item = new List<DailyTaskItem>();
        [ProtoMember(2, Name = @"item", DataFormat = DataFormat.Default)]
        public List<DailyTaskItem> item
        {
            get { return _item; }
        }

        private int _open_time;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"open_time", DataFormat = DataFormat.TwosComplement)]
        public int open_time
        {
            get { return _open_time; }
            set { _open_time = value; }
        }

        private readonly List<BoxState> _stateItem = new List<BoxState>();
        [ProtoMember(4, Name = @"stateItem", DataFormat = DataFormat.Default)]
        public List<BoxState> stateItem
        {
            get { return _stateItem; }
        }

        private int _total_score;
        [DefaultValue(0)]
        [ProtoMember(5, IsRequired = false, Name = @"total_score", DataFormat = DataFormat.TwosComplement)]
        public int total_score
        {
            get { return _total_score; }
            set { _total_score = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9023)]
            ID = 9023
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
