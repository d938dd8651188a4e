/*
 * One plan row: ID, BuildID and Type ints, an Icon string, a Sort int, and a repeated list of
 * PutConditionField entries, in tags 1 to 6.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Alliance city plan row.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"UnionCityPlanPB")]
	public class UnionCityPlanPB : IExtensible
	{
		public UnionCityPlanPB() {}

		private int _ID;
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		private int _BuildID;
		[ProtoMember(2, IsRequired = true, Name = @"BuildID", DataFormat = DataFormat.TwosComplement)]
		public int BuildID
		{
			get { return _BuildID; }
			set { _BuildID = value; }
		}

		private int _Type;
		[ProtoMember(3, IsRequired = true, Name = @"Type", DataFormat = DataFormat.TwosComplement)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; }
		}

		private string _Icon;
		[ProtoMember(4, IsRequired = true, Name = @"Icon", DataFormat = DataFormat.Default)]
		public string Icon
		{
			get { return _Icon; }
			set { _Icon = value; }
		}

		/// <summary>
		/// Sort is carried as a plain int; rows are not reordered by it here, and equal Sort values
		/// are not resolved.
		/// </summary>
		private int _Sort;
		[ProtoMember(5, IsRequired = true, Name = @"Sort", DataFormat = DataFormat.TwosComplement)]
		public int Sort
		{
			get { return _Sort; }
			set { _Sort = value; }
		}

		/// <summary>
		/// Each condition is its own length-prefixed message under tag 6; the list is readonly and
		/// starts empty, so a row with no conditions decodes to an empty list.
		/// </summary>
		private readonly List<PutConditionField> _PutCondition = new List<PutConditionField>();
		[ProtoMember(6, Name = @"PutCondition", DataFormat = DataFormat.Default)]
		public List<PutConditionField> PutCondition
		{
			get { return _PutCondition; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
