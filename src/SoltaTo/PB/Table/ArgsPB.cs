/*
 * One named argument row made of ID, Name, Value and Desc, all required. Value is held as text, so
 * any conversion to another type happens outside this class.
 */
using System;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	[System.Serializable]
	[ProtoContract(Name = @"ArgsPB")]
    public class ArgsPB : IExtensible
	{
		public ArgsPB() {}
		private int _ID;
		/// <summary>
		/// ID is a varint after key 08; for example 300 encodes as 08 AC 02, because the low seven
		/// bits 0x2C get the continue bit (0xAC) and the rest is 0x02.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		private string _Name;
		[ProtoMember(2, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		private string _Value;
		[ProtoMember(3, IsRequired = true, Name = @"Value", DataFormat = DataFormat.Default)]
		public string Value
		{
			get { return _Value; }
			set { _Value = value; }
		}

		private string _Desc;
		[ProtoMember(4, IsRequired = true, Name = @"Desc", DataFormat = DataFormat.Default)]
		public string Desc
		{
			get { return _Desc; }
			set { _Desc = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
