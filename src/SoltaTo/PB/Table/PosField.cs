/*
 * An X and Y int pair in tags 1 and 2; TechTypePB uses it as an optional position.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// A position given as X and Y.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"PosField")]
	public class PosField : IExtensible
	{
		public PosField() {}

		private int _X;
		/// <summary>
		/// Both coordinates are required and written even at 0, so the origin is encoded
		/// explicitly; negative values take ten bytes under TwosComplement.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"X", DataFormat = DataFormat.TwosComplement)]
		public int X
		{
			get { return _X; }
			set { _X = value; }
		}

		private int _Y;
		[ProtoMember(2, IsRequired = true, Name = @"Y", DataFormat = DataFormat.TwosComplement)]
		public int Y
		{
			get { return _Y; }
			set { _Y = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
