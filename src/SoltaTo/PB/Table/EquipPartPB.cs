/*
 * One equipment part row pairing an int ID with an int Type, in tags 1 and 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Equipment part row.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"EquipPartPB")]
	public class EquipPartPB : IExtensible
	{
		public EquipPartPB() {}

		private int _ID;
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		private int _Type;
		/// <summary>
		/// Required, so a Type of 0 is still written out; TwosComplement means a negative Type is
		/// encoded as a ten-byte varint.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"Type", DataFormat = DataFormat.TwosComplement)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
