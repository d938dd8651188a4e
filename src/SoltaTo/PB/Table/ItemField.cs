/*
 * An item ID in tag 1 and a count in tag 2, grouped by ItemList into lists.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// One item and its count, as used by rewards and costs.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"ItemField")]
	public class ItemField : IExtensible
	{
		public ItemField() {}

		private int _ItemID;
		[ProtoMember(1, IsRequired = true, Name = @"ItemID", DataFormat = DataFormat.TwosComplement)]
		public int ItemID
		{
			get { return _ItemID; }
			set { _ItemID = value; }
		}

		private int _Count;
		/// <summary>
		/// Required, so a Count of 0 is still written; nothing here checks the sign, and a negative
		/// count takes ten bytes under TwosComplement.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"Count", DataFormat = DataFormat.TwosComplement)]
		public int Count
		{
			get { return _Count; }
			set { _Count = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
