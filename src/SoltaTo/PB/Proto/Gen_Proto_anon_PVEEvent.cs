/*
 * Defines two small protobuf-net messages: ActivityInfo pairs an activity id with a start time,
 * and GoldActivityInfo holds one ranking row of rank, name, icon and integral score. The two share
 * no state or references, and each is serialized on its own. Every field is required, so zero
 * integers are still written.
 */
using System;
namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivityInfo")]
    public class ActivityInfo : global::ProtoBuf.IExtensible
    {
        public ActivityInfo()
        { 
            
            
        }
		private int _activity_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int activity_id
		{
			get { return _activity_id; }
			set { _activity_id = value; }
		}
		/// <summary>
		/// The wire name is satrt_time as spelled, but binary serialization matches on tag 2, not
		/// the name, so renaming the property leaves the binary layout unchanged.
		/// </summary>
		private int _satrt_time;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"satrt_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int satrt_time
		{
			get { return _satrt_time; }
			set { _satrt_time = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GoldActivityInfo")]
    public class GoldActivityInfo : global::ProtoBuf.IExtensible
    {
        public GoldActivityInfo()
        { 
            
            
            
        }
		
		/// <summary>
		/// ZigZag keeps rank compact: a rank of 1 encodes as 2, in one byte.
		/// </summary>
		private int _rank;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		/// <summary>
		/// Written as a length-prefixed UTF-8 string under tag 2.
		/// </summary>
		private string _name;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _icon;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		private int _integral;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"integral", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int integral
		{
			get { return _integral; }
			set { _integral = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  			

}
