/*
 * One attribute definition row with fourteen required protobuf fields, tags 1 to 14, each of which
 * fits a one-byte field key. IsExactValue is the only real bool. IsAct, IsPercent, IsGlobal and
 * IsFighting are ints, so they carry any integer. MultiplicativeAdd and AdditiveAdd are strings,
 * so any arithmetic on them needs parsing outside this class.
 */
using System;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	[System.Serializable]
	[ProtoContract(Name = @"AttributePB")]
    public class AttributePB : IExtensible
	{
		public AttributePB() {}

		private int _ID;
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		/// <summary>
		/// Index is text with key 0x12 (field 2, length-delimited wire type), separate from the
		/// numeric ID in field 1.
		/// </summary>
		private string _Index;
		[ProtoMember(2, IsRequired = true, Name = @"Index", DataFormat = DataFormat.Default)]
		public string Index
		{
			get { return _Index; }
			set { _Index = value; }
		}

		private int _Type;
		[ProtoMember(3, IsRequired = true, Name = @"Type", DataFormat = DataFormat.TwosComplement)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; }
		}

		private string _Name;
		[ProtoMember(4, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		/// <summary>
		/// Because IsAct is an int and not a bool, values other than 0 and 1 pass through
		/// serialization unchanged.
		/// </summary>
		private int _IsAct;
		[ProtoMember(5, IsRequired = true, Name = @"IsAct", DataFormat = DataFormat.TwosComplement)]
		public int IsAct
		{
			get { return _IsAct; }
			set { _IsAct = value; }
		}

		/// <summary>
		/// Encoded as a varint 0 or 1, so field 6 set to true encodes as 30 01.
		/// </summary>
		private bool _IsExactValue;
		[ProtoMember(6, IsRequired = true, Name = @"IsExactValue", DataFormat = DataFormat.Default)]
		public bool IsExactValue
		{
			get { return _IsExactValue; }
			set { _IsExactValue = value; }
		}

		private int _DefaultNum;
		[ProtoMember(7, IsRequired = true, Name = @"DefaultNum", DataFormat = DataFormat.TwosComplement)]
		public int DefaultNum
		{
			get { return _DefaultNum; }
			set { _DefaultNum = value; }
		}

		private int _IsPercent;
		[ProtoMember(8, IsRequired = true, Name = @"IsPercent", DataFormat = DataFormat.TwosComplement)]
		public int IsPercent
		{
			get { return _IsPercent; }
			set { _IsPercent = value; }
		}

		/// <summary>
		/// Both this and AdditiveAdd are plain strings on the wire; an empty or malformed value is
		/// not checked here.
		/// </summary>
		private string _MultiplicativeAdd;
		[ProtoMember(9, IsRequired = true, Name = @"MultiplicativeAdd", DataFormat = DataFormat.Default)]
		public string MultiplicativeAdd
		{
			get { return _MultiplicativeAdd; }
			set { _MultiplicativeAdd = value; }
		}

		private string _AdditiveAdd;
		[ProtoMember(10, IsRequired = true, Name = @"AdditiveAdd", DataFormat = DataFormat.Default)]
		public string AdditiveAdd
		{
			get { return _AdditiveAdd; }
			set { _AdditiveAdd = value; }
		}

		private int _ViewType;
		[ProtoMember(11, IsRequired = true, Name = @"ViewType", DataFormat = DataFormat.TwosComplement)]
		public int ViewType
		{
			get { return _ViewType; }
			set { _ViewType = value; }
		}

		private int _IsGlobal;
		[ProtoMember(12, IsRequired = true, Name = @"IsGlobal", DataFormat = DataFormat.TwosComplement)]
		public int IsGlobal
		{
			get { return _IsGlobal; }
			set { _IsGlobal = value; }
		}

		private int _IsFighting;
		[ProtoMember(13, IsRequired = true, Name = @"IsFighting", DataFormat = DataFormat.TwosComplement)]
		public int IsFighting
		{
			get { return _IsFighting; }
			set { _IsFighting = value; }
		}

		/// <summary>
		/// Sort is tag 14, still within the one-byte key range ((14 &lt;&lt; 3) | 0 = 0x70); tags
		/// from 16 up need two bytes.
		/// </summary>
		private int _Sort;
		[ProtoMember(14, IsRequired = true, Name = @"Sort", DataFormat = DataFormat.TwosComplement)]
		public int Sort
		{
			get { return _Sort; }
			set { _Sort = value; }
		}

		/// <summary>
		/// Keeps fields with tags this contract does not define, so they survive a read and write
		/// cycle.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
