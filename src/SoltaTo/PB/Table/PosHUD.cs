using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Building HUD position; no field is read by the client.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"PosHUD")]
	public class PosHUD : IExtensible
	{
		public PosHUD() {}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
