/*
 * Describes an equipment entry as a protobuf-net message of four signed integers, where the first
 * three tags are required and always written and num is optional and dropped at 0. All four use
 * ZigZag encoding, which maps signed values to small unsigned varints: 0 becomes 0, -1 becomes 1
 * and 1 becomes 2, so small negative values stay one byte.
 */
using System;
namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EquipInfo")]
    public class EquipInfo : global::ProtoBuf.IExtensible
    {
        public EquipInfo()
        { 
            
            
            
        }
		
		private int _ser_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ser_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int ser_id
		{
			get { return _ser_id; }
			set { _ser_id = value; }
		}
		private int _type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _cfg_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"cfg_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int cfg_id
		{
			get { return _cfg_id; }
			set { _cfg_id = value; }
		}
		/// <summary>
		/// Because num is optional with a default of 0, a count of 0 and a missing field read back
		/// the same.
		/// </summary>
		private int _num = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  			


}
