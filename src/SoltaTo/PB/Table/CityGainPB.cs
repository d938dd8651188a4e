/*
 * One row of the city gain table with seven required members at tags 1 to 7: ID and the three
 * texts Name, Icon and Desc, then the ints ItemSubtypes, Sort and IsView. Each int member is
 * written even when 0, and unknown tags go to the extension object.
 */
using System;
using ProtoBuf;
namespace SoltaTo.PB.Table
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CityGainPB")]
    public class CityGainPB : global::ProtoBuf.IExtensible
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
        private string _Icon;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        private string _Desc;//!描述
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Desc
        {
            get { return _Desc; }
            set { _Desc = value; }
        }
        /// <summary>
        /// A single int at tag 5, so one row can hold only one subtype value. Changing it to a list
        /// would change the wire type and break existing data.
        /// </summary>
        private int _ItemSubtypes;//!过滤Item表的子类型
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"ItemSubtypes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ItemSubtypes
        {
            get { return _ItemSubtypes; }
            set { _ItemSubtypes = value; }
        }
        /// <summary>
        /// Only stored here; no ordering is applied by this class, so rows keep the order they had
        /// in the data until a caller sorts them.
        /// </summary>
        private int _Sort;//!排序
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"Sort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Sort
        {
            get { return _Sort; }
            set { _Sort = value; }
        }
        /// <summary>
        /// An int flag with no range check, so any stored value is kept as it is.
        /// </summary>
        private int _IsView;//!是否照表内显示
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"IsView", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int IsView
        {
            get { return _IsView; }
            set { _IsView = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
