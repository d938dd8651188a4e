/*
 * An int ID in tag 1 paired with a string Key in tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Alliance announcement row: the language key of the message text.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"EventPromptPB")]
	public class EventPromptPB : IExtensible
	{
		public EventPromptPB() {}

		private int _ID;
		/// <summary>
		/// ID is required and written even when 0; TwosComplement gives negative IDs a ten-byte
		/// encoding.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		private string _Key;
		/// <summary>
		/// Key is kept exactly as given; turning it into display text is left to the caller.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"Key", DataFormat = DataFormat.Default)]
		public string Key
		{
			get { return _Key; }
			set { _Key = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
