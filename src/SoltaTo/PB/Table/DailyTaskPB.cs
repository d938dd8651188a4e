/*
 * One row of the daily task table with nine required members at tags 1 to 9. ID, SinglePoints and
 * Num are varint ints; Name, Content, FeaturesNote, TaskNote, JumpPosition and Icon are strings.
 * Each int is written even when it is 0, and unknown tags are kept in the extension object.
 */
using System;
using ProtoBuf;
namespace SoltaTo.PB.Table
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DailyTaskPB")]
    public  class DailyTaskPB : global::ProtoBuf.IExtensible
    {
        private int _ID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _Name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private string _Content;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }
        private string _FeaturesNote;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"FeaturesNote", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string FeaturesNote
        {
            get { return _FeaturesNote; }
            set { _FeaturesNote = value; }
        }
        private string _TaskNote;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"TaskNote", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string TaskNote
        {
            get { return _TaskNote; }
            set { _TaskNote = value; }
        }
        /// <summary>
        /// Points for a task stay in this row as a plain int. Nothing here combines them with Num
        /// or with the DailyTaskRewardPB thresholds; that is left to callers.
        /// </summary>
        private int _SinglePoints;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"SinglePoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SinglePoints
        {
            get { return _SinglePoints; }
            set { _SinglePoints = value; }
        }
        /// <summary>
        /// No lower bound is checked, so 0 or a negative count is read and written unchanged.
        /// </summary>
        private int _Num;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Num
        {
            get { return _Num; }
            set { _Num = value; }
        }
        /// <summary>
        /// Kept as a string, not an int id, so whatever text the table gives is passed through
        /// without parsing.
        /// </summary>
        private string _JumpPosition;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"JumpPosition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string JumpPosition
        {
            get { return _JumpPosition; }
            set { _JumpPosition = value; }
        }
        private string _Icon;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        /// <summary>
        /// Stores fields with undeclared tags so a read and write round trip keeps them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
