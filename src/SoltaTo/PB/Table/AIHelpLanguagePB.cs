/*
 * One row of the language table: an int ID in tag 1 and an optional string Alias in tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// AIHelp language row.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"AIHelpLanguagePB")]
	public class AIHelpLanguagePB : IExtensible
	{
		public AIHelpLanguagePB() {}

		private int _ID;
		/// <summary>
		/// IsRequired makes protobuf-net write the ID even when it is 0, so a row with ID 0 still
		/// carries the field.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		private string _Alias;
		[ProtoMember(2, IsRequired = false, Name = @"Alias", DataFormat = DataFormat.Default)]
		public string Alias
		{
			get { return _Alias; }
			set { _Alias = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
