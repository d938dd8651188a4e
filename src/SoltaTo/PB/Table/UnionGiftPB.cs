/*
 * Decodes one alliance gift row from tags 1 to 5 as three ints and two strings. The Data container
 * holds the rows, and nothing here checks or links their values.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Alliance gift row.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"UnionGiftPB")]
	public class UnionGiftPB : IExtensible
	{
		public UnionGiftPB() {}

		private int _ID;
		/// <summary>
		/// IsRequired makes protobuf-net write the field even when it is zero. TwosComplement is a
		/// plain varint, so a negative value takes ten bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		private string _GiftName;
		[ProtoMember(2, IsRequired = true, Name = @"GiftName", DataFormat = DataFormat.Default)]
		public string GiftName
		{
			get { return _GiftName; }
			set { _GiftName = value; }
		}

		private string _GiftNote;
		[ProtoMember(3, IsRequired = true, Name = @"GiftNote", DataFormat = DataFormat.Default)]
		public string GiftNote
		{
			get { return _GiftNote; }
			set { _GiftNote = value; }
		}

		private int _Gold;
		[ProtoMember(4, IsRequired = true, Name = @"Gold", DataFormat = DataFormat.TwosComplement)]
		public int Gold
		{
			get { return _Gold; }
			set { _Gold = value; }
		}

		private int _Num;
		[ProtoMember(5, IsRequired = true, Name = @"Num", DataFormat = DataFormat.TwosComplement)]
		public int Num
		{
			get { return _Num; }
			set { _Num = value; }
		}

		/// <summary>
		/// Keeps fields read under tags this class doesn't declare, so they survive a re-serialize.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
