/*
 * Maps an int ID in tag 1 to a Content string in tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Error code row: the text shown for a server error code.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"ErrorCodePB")]
	public class ErrorCodePB : IExtensible
	{
		public ErrorCodePB() {}

		/// <summary>
		/// Required, so an ID of 0 is written rather than skipped.
		/// </summary>
		private int _ID;
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		/// <summary>
		/// The backing field has no initializer, so Content stays null until it is set or read from
		/// a stream.
		/// </summary>
		private string _Content;
		[ProtoMember(2, IsRequired = true, Name = @"Content", DataFormat = DataFormat.Default)]
		public string Content
		{
			get { return _Content; }
			set { _Content = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
