/*
 * Decodes one permission row: int ID, string Desc and int State, tags 1 to 3, all marked required.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Alliance permission row.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"UnionPermissionPB")]
	public class UnionPermissionPB : IExtensible
	{
		public UnionPermissionPB() {}

		private int _ID;
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		private string _Desc;
		[ProtoMember(2, IsRequired = true, Name = @"Desc", DataFormat = DataFormat.Default)]
		public string Desc
		{
			get { return _Desc; }
			set { _Desc = value; }
		}

		private int _State;
		/// <summary>
		/// Required, so State is written even when zero. As a varint, a negative State takes ten
		/// bytes on the wire.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"State", DataFormat = DataFormat.TwosComplement)]
		public int State
		{
			get { return _State; }
			set { _State = value; }
		}

		/// <summary>
		/// Holds fields with tags not declared here. GetExtensionObject creates it only when asked
		/// to.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
