/*
 * Holds the first name table as one protobuf message, with each FirstNamePB row in repeated tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Container for FirstNamePB rows in stream order.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"FirstNameData")]
	public class FirstNameData : IExtensible
	{
		public FirstNameData() {}

		/// <summary>
		/// The list is readonly, so decoding fills the existing instance; duplicate names or IDs
		/// pass through unchanged.
		/// </summary>
		private readonly List<FirstNamePB> _firstNamePB = new List<FirstNamePB>();
		[ProtoMember(1, Name = @"firstNamePB", DataFormat = DataFormat.Default)]
		public List<FirstNamePB> firstNamePB
		{
			get { return _firstNamePB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
