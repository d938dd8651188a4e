/*
 * Describes one city animation row with thirteen required members at tags 1 to 13. The ints are
 * stored as varints and the strings as length-prefixed UTF-8 text. Because every member is
 * required, each int is written on serialization even when it is 0. CityAnimationData collects
 * these rows into its list.
 */
using System;
using ProtoBuf;
namespace SoltaTo.PB.Table
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CityAnimationPB")]
    public class CityAnimationPB : global::ProtoBuf.IExtensible
    {
        private int _ID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Kept as a raw int code. No mapping to an enum exists in this class, so any value the
        /// table holds is kept unchanged.
        /// </summary>
        private int _Type;//!城市动画类型

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        private string _Name;//!动画名称
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// Resource1 and Resource2 are separate required strings at tags 4 and 5. Swapping their
        /// tags would swap the two layers when existing data is read.
        /// </summary>
        private string _Resource1;//!第一层资源
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Resource1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Resource1
        {
            get { return _Resource1; }
            set { _Resource1 = value; }
        }
        private string _Resource2;//!第二层资源
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"Resource2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Resource2
        {
            get { return _Resource2; }
            set { _Resource2 = value; }
        }
        private int _Road;//!行走路线
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"Road", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Road
        {
            get { return _Road; }
            set { _Road = value; }
        }
        private string _Dialog;//!进入气泡文本
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"Dialog", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Dialog
        {
            get { return _Dialog; }
            set { _Dialog = value; }
        }
        private int _ClickFunc;//!点击派发功能
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"ClickFunc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ClickFunc
        {
            get { return _ClickFunc; }
            set { _ClickFunc = value; }
        }
        private string _ClickDialog;//!点击气泡文本
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"ClickDialog", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ClickDialog
        {
            get { return _ClickDialog; }
            set { _ClickDialog = value; }
        }
        /// <summary>
        /// Stored as an int rather than a bool, so values other than 0 and 1 survive a round trip
        /// unchanged.
        /// </summary>
        private int _IsCollide;//!是否参加响应碰撞
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"IsCollide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int IsCollide
        {
            get { return _IsCollide; }
            set { _IsCollide = value; }
        }
        /// <summary>
        /// A plain int with no ordering logic here; how priorities are compared is up to whatever
        /// reads the row.
        /// </summary>
        private int _CollidePriority;//!碰撞响应优先级
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"CollidePriority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CollidePriority
        {
            get { return _CollidePriority; }
            set { _CollidePriority = value; }
        }
        private int _Layout;//!所属角色层
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"Layout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Layout
        {
            get { return _Layout; }
            set { _Layout = value; }
        }
        /// <summary>
        /// No bound is enforced here. Zero or a negative value is read and written like any other
        /// int, and a negative one costs ten bytes as a varint.
        /// </summary>
        private int _Num;//!同时存在最大数
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Num
        {
            get { return _Num; }
            set { _Num = value; }
        }
        /// <summary>
        /// Holds fields with undeclared tags, created only when GetExtensionObject is asked to
        /// create it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
