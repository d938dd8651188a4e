/*
 * One condition entry: a Name string in tag 1 and two int values, AttrOne and AttrTwo, in tags 2
 * and 3; UnionCityPlanPB holds a list of them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// One placing condition of an alliance city plan: the attribute name and its two values.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"PutConditionField")]
	public class PutConditionField : IExtensible
	{
		public PutConditionField() {}

		private string _Name;
		[ProtoMember(1, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		private int _AttrOne;
		/// <summary>
		/// AttrOne and AttrTwo are required ints, so zeros are still written; what each value means
		/// is not fixed by this class.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"AttrOne", DataFormat = DataFormat.TwosComplement)]
		public int AttrOne
		{
			get { return _AttrOne; }
			set { _AttrOne = value; }
		}

		private int _AttrTwo;
		[ProtoMember(3, IsRequired = true, Name = @"AttrTwo", DataFormat = DataFormat.TwosComplement)]
		public int AttrTwo
		{
			get { return _AttrTwo; }
			set { _AttrTwo = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
