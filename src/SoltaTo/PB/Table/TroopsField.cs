using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// A monster troop entry; no field is read by the client.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"TroopsField")]
	public class TroopsField : IExtensible
	{
		public TroopsField() {}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
