/*
 * Decodes one tech level row: a required ID, NeedUnionLv, NeedExp and OpenDesc, a repeated
 * NeedTechLv list and an optional nested AddAttributeField. Rows only carry data; no method here
 * compares levels or experience.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Alliance tech level row.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"UnionTechLevelPB")]
	public class UnionTechLevelPB : IExtensible
	{
		public UnionTechLevelPB() {}

		private int _ID;
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		/// <summary>
		/// Repeated and not required, so it is empty, never null, when tag 2 is absent. Each value
		/// is written as its own entry since it is not marked packed.
		/// </summary>
		private readonly List<int> _NeedTechLv = new List<int>();
		[ProtoMember(2, Name = @"NeedTechLv", DataFormat = DataFormat.TwosComplement)]
		public List<int> NeedTechLv
		{
			get { return _NeedTechLv; }
		}

		private int _NeedUnionLv;
		[ProtoMember(3, IsRequired = true, Name = @"NeedUnionLv", DataFormat = DataFormat.TwosComplement)]
		public int NeedUnionLv
		{
			get { return _NeedUnionLv; }
			set { _NeedUnionLv = value; }
		}

		private int _NeedExp;
		[ProtoMember(4, IsRequired = true, Name = @"NeedExp", DataFormat = DataFormat.TwosComplement)]
		public int NeedExp
		{
			get { return _NeedExp; }
			set { _NeedExp = value; }
		}

		private string _OpenDesc;
		[ProtoMember(5, IsRequired = true, Name = @"OpenDesc", DataFormat = DataFormat.Default)]
		public string OpenDesc
		{
			get { return _OpenDesc; }
			set { _OpenDesc = value; }
		}

		/// <summary>
		/// Null unless tag 6 is read. A null Attr is skipped on write, so readers must check it
		/// before use.
		/// </summary>
		private AddAttributeField _Attr = null;
		[ProtoMember(6, IsRequired = false, Name = @"Attr", DataFormat = DataFormat.Default)]
		public AddAttributeField Attr
		{
			get { return _Attr; }
			set { _Attr = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
