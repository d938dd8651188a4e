/*
 * A name and int value pair, encoded as tags 1 and 2; AddAttributeList groups several of them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// One attribute bonus: the attribute index name and its value.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"AddAttributeField")]
	public class AddAttributeField : IExtensible
	{
		public AddAttributeField() {}

		private string _Name;
		[ProtoMember(1, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		private int _Value;
		/// <summary>
		/// Marked required, so a Value of 0 is still written instead of being dropped as the
		/// default.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"Value", DataFormat = DataFormat.TwosComplement)]
		public int Value
		{
			get { return _Value; }
			set { _Value = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
