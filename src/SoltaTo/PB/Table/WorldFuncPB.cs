/*
 * Decodes one row of four required ints, ID, ObjectID, Belong and Occupy, plus a repeated Button
 * list. Nothing in the class enforces that one ObjectID, Belong and Occupy combination maps to a
 * single row.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// World tile menu row, matched by object, belong and occupy state.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"WorldFuncPB")]
	public class WorldFuncPB : IExtensible
	{
		public WorldFuncPB() {}

		private int _ID;
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		private int _ObjectID;
		[ProtoMember(2, IsRequired = true, Name = @"ObjectID", DataFormat = DataFormat.TwosComplement)]
		public int ObjectID
		{
			get { return _ObjectID; }
			set { _ObjectID = value; }
		}

		private int _Belong;
		[ProtoMember(3, IsRequired = true, Name = @"Belong", DataFormat = DataFormat.TwosComplement)]
		public int Belong
		{
			get { return _Belong; }
			set { _Belong = value; }
		}

		private int _Occupy;
		/// <summary>
		/// Required, so Occupy is written even when its value is zero.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = @"Occupy", DataFormat = DataFormat.TwosComplement)]
		public int Occupy
		{
			get { return _Occupy; }
			set { _Occupy = value; }
		}

		/// <summary>
		/// Empty, never null, when tag 5 is missing. Values keep their stream order and go out
		/// unpacked, one tag 5 entry each.
		/// </summary>
		private readonly List<int> _Button = new List<int>();
		[ProtoMember(5, Name = @"Button", DataFormat = DataFormat.TwosComplement)]
		public List<int> Button
		{
			get { return _Button; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
