/*
 * One equipment level row: ID and Lv, the SubType and PartType ints, the strings NeedEquip and
 * NeedItems, an int NeedTime, and an Attrs string, in tags 1 to 8. All the int fields are
 * required, so protobuf-net writes each one even when it is 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Equipment level row.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"EquipLvPB")]
	public class EquipLvPB : IExtensible
	{
		public EquipLvPB() {}

		private int _ID;
		/// <summary>
		/// Tags 1 to 8 are the wire identity of each field; renumbering or reusing one would make
		/// data encoded with the old numbers land in the wrong property.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		private int _Lv;
		[ProtoMember(2, IsRequired = true, Name = @"Lv", DataFormat = DataFormat.TwosComplement)]
		public int Lv
		{
			get { return _Lv; }
			set { _Lv = value; }
		}

		private int _SubType;
		[ProtoMember(3, IsRequired = true, Name = @"SubType", DataFormat = DataFormat.TwosComplement)]
		public int SubType
		{
			get { return _SubType; }
			set { _SubType = value; }
		}

		private int _PartType;
		[ProtoMember(4, IsRequired = true, Name = @"PartType", DataFormat = DataFormat.TwosComplement)]
		public int PartType
		{
			get { return _PartType; }
			set { _PartType = value; }
		}

		/// <summary>
		/// NeedEquip, NeedItems and Attrs are plain strings; any structure inside them is not
		/// checked here, and each setter stores whatever string it gets.
		/// </summary>
		private string _NeedEquip;
		[ProtoMember(5, IsRequired = true, Name = @"NeedEquip", DataFormat = DataFormat.Default)]
		public string NeedEquip
		{
			get { return _NeedEquip; }
			set { _NeedEquip = value; }
		}

		private string _NeedItems;
		[ProtoMember(6, IsRequired = true, Name = @"NeedItems", DataFormat = DataFormat.Default)]
		public string NeedItems
		{
			get { return _NeedItems; }
			set { _NeedItems = value; }
		}

		private int _NeedTime;
		[ProtoMember(7, IsRequired = true, Name = @"NeedTime", DataFormat = DataFormat.TwosComplement)]
		public int NeedTime
		{
			get { return _NeedTime; }
			set { _NeedTime = value; }
		}

		private string _Attrs;
		[ProtoMember(8, IsRequired = true, Name = @"Attrs", DataFormat = DataFormat.Default)]
		public string Attrs
		{
			get { return _Attrs; }
			set { _Attrs = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
