/*
 * Wraps the AttributePB table as one message whose field 1 repeats once per attribute row.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	[System.Serializable]
	[ProtoContract(Name = @"AttributeData")]
    public class AttributeData : IExtensible
	{
		public AttributeData() {}
		
		/// <summary>
		/// Never null; rows read from a stream are appended, not assigned.
		/// </summary>
		private readonly List<AttributePB> _attributePB = new List<AttributePB>();
		[ProtoMember(1, Name = @"attributePB", DataFormat = DataFormat.Default)]
		public List<AttributePB> attributePB
		{
			get { return _attributePB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
