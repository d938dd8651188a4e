/*
 * Decodes one row with two required ints, ID and BaseNum, and an optional nested KvList under tag
 * 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Alliance grade member counts for one alliance level.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"UnionGradeNumPB")]
	public class UnionGradeNumPB : IExtensible
	{
		public UnionGradeNumPB() {}

		private int _ID;
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		private int _BaseNum;
		[ProtoMember(2, IsRequired = true, Name = @"BaseNum", DataFormat = DataFormat.TwosComplement)]
		public int BaseNum
		{
			get { return _BaseNum; }
			set { _BaseNum = value; }
		}

		/// <summary>
		/// Starts null and is only set when tag 3 is in the stream. IsRequired = false also means a
		/// null value is left out on write, so readers must null-check it.
		/// </summary>
		private KvList _Num = null;
		[ProtoMember(3, IsRequired = false, Name = @"Num", DataFormat = DataFormat.Default)]
		public KvList Num
		{
			get { return _Num; }
			set { _Num = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
