/*
 * Carries any number of ItemField entries in repeated tag 1 of one message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// A list of ItemField entries.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"ItemList")]
	public class ItemList : IExtensible
	{
		public ItemList() {}

		/// <summary>
		/// Readonly and filled in stream order; the same ItemID may appear twice, since entries are
		/// not merged.
		/// </summary>
		private readonly List<ItemField> _Items = new List<ItemField>();
		[ProtoMember(1, Name = @"Items", DataFormat = DataFormat.Default)]
		public List<ItemField> Items
		{
			get { return _Items; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
