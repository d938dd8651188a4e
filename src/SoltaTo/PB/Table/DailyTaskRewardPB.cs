/*
 * One reward row with the required ints ID, Level, Points and BoxID at tags 1 to 4 and the
 * required string Reward at tag 5. Being required, each int is written even when it is 0.
 */
using System;
using ProtoBuf;
namespace SoltaTo.PB.Table {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DailyTaskRewardPB")]
    public class DailyTaskRewardPB : global::ProtoBuf.IExtensible
    {

        private int _ID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _Level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Level
        {
            get { return _Level; }
            set { _Level = value; }
        }
        private int _Points;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Points", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Points
        {
            get { return _Points; }
            set { _Points = value; }
        }
        private int _BoxID;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"BoxID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BoxID
        {
            get { return _BoxID; }
            set { _BoxID = value; }
        }
        /// <summary>
        /// The reward is held as unparsed text. Any structure inside it is read by other code, not
        /// by this class.
        /// </summary>
        private string _Reward;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"Reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Reward
        {
            get { return _Reward; }
            set { _Reward = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
