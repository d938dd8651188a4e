/*
 * One trade row with an int ID, Type and LevelLimit in tags 1 to 3 and an Icon string in tag 4.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Trade resource row.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"TradePB")]
	public class TradePB : IExtensible
	{
		public TradePB() {}

		private int _ID;
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		private int _Type;
		[ProtoMember(2, IsRequired = true, Name = @"Type", DataFormat = DataFormat.TwosComplement)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; }
		}

		private int _LevelLimit;
		/// <summary>
		/// LevelLimit is only data here; no check against a player level is made in this class, and
		/// 0 is written because the field is required.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"LevelLimit", DataFormat = DataFormat.TwosComplement)]
		public int LevelLimit
		{
			get { return _LevelLimit; }
			set { _LevelLimit = value; }
		}

		private string _Icon;
		/// <summary>
		/// Icon is kept as a raw string, null until it is set or decoded.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = @"Icon", DataFormat = DataFormat.Default)]
		public string Icon
		{
			get { return _Icon; }
			set { _Icon = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
