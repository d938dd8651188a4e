/*
 * Packs the equipment part table into one protobuf message whose repeated tag 1 holds EquipPartPB
 * rows in encoded order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Container for EquipPartPB rows in stream order.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"EquipPartData")]
	public class EquipPartData : IExtensible
	{
		public EquipPartData() {}

		/// <summary>
		/// Readonly and created empty, so a table with no rows gives an empty list, never null.
		/// </summary>
		private readonly List<EquipPartPB> _equipPartPB = new List<EquipPartPB>();
		[ProtoMember(1, Name = @"equipPartPB", DataFormat = DataFormat.Default)]
		public List<EquipPartPB> equipPartPB
		{
			get { return _equipPartPB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
