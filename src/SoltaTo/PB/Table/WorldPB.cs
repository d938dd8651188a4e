/*
 * Decodes one world object row from tags 1 to 8: strings Name, Icon and Model, and ints ID, Type,
 * Child, lv and Range. All are required, so each is written even when zero or empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// World map object row.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"WorldPB")]
	public class WorldPB : IExtensible
	{
		public WorldPB() {}

		private int _ID;
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		private string _Name;
		[ProtoMember(2, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		private string _Icon;
		[ProtoMember(3, IsRequired = true, Name = @"Icon", DataFormat = DataFormat.Default)]
		public string Icon
		{
			get { return _Icon; }
			set { _Icon = value; }
		}

		private string _Model;
		[ProtoMember(4, IsRequired = true, Name = @"Model", DataFormat = DataFormat.Default)]
		public string Model
		{
			get { return _Model; }
			set { _Model = value; }
		}

		private int _Type;
		/// <summary>
		/// WorldType's constants, from 1 for WorldResource to 5 for WorldCityBuilding with 4 also
		/// named Union, are documented as the values this column holds, so code compares Type
		/// against them.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name = @"Type", DataFormat = DataFormat.TwosComplement)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; }
		}

		private int _Child;
		[ProtoMember(6, IsRequired = true, Name = @"Child", DataFormat = DataFormat.TwosComplement)]
		public int Child
		{
			get { return _Child; }
			set { _Child = value; }
		}

		private int _lv;
		/// <summary>
		/// The wire name is lowercase "lv". protobuf-net matches on tag 7, so renaming the property
		/// leaves decoding unchanged, but changing the tag does not.
		/// </summary>
		[ProtoMember(7, IsRequired = true, Name = @"lv", DataFormat = DataFormat.TwosComplement)]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}

		private int _Range;
		[ProtoMember(8, IsRequired = true, Name = @"Range", DataFormat = DataFormat.TwosComplement)]
		public int Range
		{
			get { return _Range; }
			set { _Range = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
