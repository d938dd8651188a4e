/*
 * One row pairing an int ID in tag 1 with a Name string in tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// First name row for random role names.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"FirstNamePB")]
	public class FirstNamePB : IExtensible
	{
		public FirstNamePB() {}

		private int _ID;
		/// <summary>
		/// ID is required and written even at 0; TwosComplement keeps it wire-compatible with a
		/// plain int32 field.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		private string _Name;
		/// <summary>
		/// Name has no initializer and stays null until it is set or decoded.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
