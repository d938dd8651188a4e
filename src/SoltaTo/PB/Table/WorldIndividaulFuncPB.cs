/*
 * Decodes a row of two required ints, ID and canClick.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Per-tile row telling whether the tile can be clicked.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"WorldIndividaulFuncPB")]
	public class WorldIndividaulFuncPB : IExtensible
	{
		public WorldIndividaulFuncPB() {}

		private int _ID;
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		/// <summary>
		/// canClick is an int, not a bool, so it carries whatever number the table holds. Code
		/// reading it decides which values count as clickable, and it is written even when zero.
		/// </summary>
		private int _canClick;
		[ProtoMember(2, IsRequired = true, Name = @"canClick", DataFormat = DataFormat.TwosComplement)]
		public int canClick
		{
			get { return _canClick; }
			set { _canClick = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
