/*
 * Holds an ordered run of AddAttributeField entries in repeated tag 1, so one message can carry
 * several attribute bonuses.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// A list of AddAttributeField entries.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"AddAttributeList")]
	public class AddAttributeList : IExtensible
	{
		public AddAttributeList() {}

		/// <summary>
		/// Never null, and only filled, not replaced, during decoding; the same Name may appear
		/// more than once, since nothing here merges entries.
		/// </summary>
		private readonly List<AddAttributeField> _Attributes = new List<AddAttributeField>();
		[ProtoMember(1, Name = @"Attributes", DataFormat = DataFormat.Default)]
		public List<AddAttributeField> Attributes
		{
			get { return _Attributes; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
