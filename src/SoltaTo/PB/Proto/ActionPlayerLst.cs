/*
 * Defines a protobuf-net message that pairs a required BitPlayer with a list of SoldierInfo
 * entries, an optional count and an optional PetInfo. The serializer matches each property by its
 * ProtoMember tag, so tag numbers fix the wire layout; soldiers carries tag 4 even though it is
 * declared second.
 */
using System.Collections.Generic;
using System;
namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActionPlayerLst")]
    public class ActionPlayerLst : global::ProtoBuf.IExtensible
    {
        public ActionPlayerLst()
        { 
            
            
            
            
            
            
        }
		
		private BitPlayer _bit_player;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bit_player", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public BitPlayer bit_player
		{
			get { return _bit_player; }
			set { _bit_player = value; }
		}
		/// <summary>
		/// The list is readonly and has no setter, so deserialization appends into this instance,
		/// and an empty list puts nothing on the wire.
		/// </summary>
		private readonly global::System.Collections.Generic.List<SoltaTo.PB.Proto.SoldierInfo> _soldiers = new global::System.Collections.Generic.List<SoltaTo.PB.Proto.SoldierInfo>();
		[global::ProtoBuf.ProtoMember(4, Name=@"soldiers", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SoltaTo.PB.Proto.SoldierInfo> soldiers
		{
			get { return _soldiers; }
		}
  		
		/// <summary>
		/// Optional with a default of 0, so a zero count is left off the wire and an absent field
		/// reads back as 0.
		/// </summary>
		private int _total_num = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"total_num", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int total_num
		{
			get { return _total_num; }
			set { _total_num = value; }
		}
		/// <summary>
		/// Left off the wire while null, and a reader then sees null.
		/// </summary>
		private SoltaTo.PB.Proto.PetInfo _lion_info = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lion_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public SoltaTo.PB.Proto.PetInfo lion_info
		{
			get { return _lion_info; }
			set { _lion_info = value; }
		}
		/// <summary>
		/// Keeps fields with undeclared tags from decoding so they are written back out; it is
		/// created only when createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
