/*
 * Holds a stage's id and star count as a protobuf-net message; both tags are required and ZigZag
 * encoded, so a star count of 0 is still written, as one byte.
 */
using System;
namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PVEStageInfo")]
    public class PVEStageInfo : global::ProtoBuf.IExtensible
    {


        public PVEStageInfo()
        {


        }
		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _star;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}
		/// <summary>
		/// Keeps unknown tags from decoding so they round-trip; it is created lazily.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

}
