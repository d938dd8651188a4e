/*
 * Wraps every ErrorCodePB row of the error text table in repeated tag 1 of a single protobuf
 * message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Container for ErrorCodePB rows in stream order.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"ErrorCodeData")]
	public class ErrorCodeData : IExtensible
	{
		public ErrorCodeData() {}

		/// <summary>
		/// Rows stay in stream order with no index by ID, so finding a code means scanning the list
		/// or building a lookup.
		/// </summary>
		private readonly List<ErrorCodePB> _errorCodePB = new List<ErrorCodePB>();
		[ProtoMember(1, Name = @"errorCodePB", DataFormat = DataFormat.Default)]
		public List<ErrorCodePB> errorCodePB
		{
			get { return _errorCodePB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
