/*
 * Decodes one row: a required ID plus two repeated int lists, Permission and LookPermission.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Alliance grade permissions row.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"UnionNormalGradePB")]
	public class UnionNormalGradePB : IExtensible
	{
		public UnionNormalGradePB() {}

		private int _ID;
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		/// <summary>
		/// Has no IsRequired and no setter, so the list starts empty, each decoded value is
		/// appended, and an empty list writes nothing. It is not marked packed, so each value goes
		/// out as its own tag 2 entry.
		/// </summary>
		private readonly List<int> _Permission = new List<int>();
		[ProtoMember(2, Name = @"Permission", DataFormat = DataFormat.TwosComplement)]
		public List<int> Permission
		{
			get { return _Permission; }
		}

		private readonly List<int> _LookPermission = new List<int>();
		[ProtoMember(3, Name = @"LookPermission", DataFormat = DataFormat.TwosComplement)]
		public List<int> LookPermission
		{
			get { return _LookPermission; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
