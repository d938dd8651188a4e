/*
 * Defines one table row as a protobuf-net message. The integer ID, the UIPath string and the
 * ShowType integer are required, so they are written on every serialize. The other three strings
 * start as "" and carry DefaultValue(""). The serializer skips them while they equal "", and a
 * reader that finds them absent keeps the empty string instead of null. Fields the contract does
 * not know are kept in a lazily created extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	[SerializableAttribute()]
	[ProtoContract(Name = @"AIHelpLinkPB")]
    public class AIHelpLinkPB : IExtensible
	{
		public AIHelpLinkPB() {}
        private int _ID;
		/// <summary>
		/// IsRequired makes the ID be written even when it is zero; as field 1 with a varint its
		/// key byte is 0x08, so ID 5 encodes as 08 05.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private string _UIPath;
		[ProtoMember(2, IsRequired = true, Name = @"UIPath", DataFormat = DataFormat.Default)]
		public string UIPath
		{
			get { return _UIPath; }
			set { _UIPath = value; }
		}
		private int _ShowType;
		[ProtoMember(3, IsRequired = true, Name = @"ShowType", DataFormat = DataFormat.TwosComplement)]
		public int ShowType
		{
			get { return _ShowType; }
			set { _ShowType = value; }
		}
		private string _FAQID = "";
		[DefaultValue("")]
		[ProtoMember(4, IsRequired = false, Name = @"FAQID", DataFormat = DataFormat.Default)]
		public string FAQID
		{
			get { return _FAQID; }
			set { _FAQID = value; }
		}
		private string _Tags = "";
		[DefaultValue("")]
		[ProtoMember(5, IsRequired = false, Name = @"Tags", DataFormat = DataFormat.Default)]
		public string Tags
		{
			get { return _Tags; }
			set { _Tags = value; }
		}
		private string _Abstract = "";
		[DefaultValue("")]
		[ProtoMember(6, IsRequired = false, Name = @"Abstract", DataFormat = DataFormat.Default)]
		public string Abstract
		{
			get { return _Abstract; }
			set { _Abstract = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
