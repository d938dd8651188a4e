using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Soldier attribute list; no field is read by the client.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"SoldierAttributeList")]
	public class SoldierAttributeList : IExtensible
	{
		public SoldierAttributeList() {}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
