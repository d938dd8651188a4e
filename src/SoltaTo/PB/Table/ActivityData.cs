/*
 * Carries the activity table as one protobuf message whose tag 1 repeats ActivityDataPB rows in
 * the order they were encoded.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Container for ActivityDataPB rows in stream order.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"ActivityData")]
	public class ActivityData : IExtensible
	{
		public ActivityData() {}

		/// <summary>
		/// Readonly and filled by the deserializer, this list starts empty, so an empty table
		/// yields zero rows rather than null.
		/// </summary>
		private readonly List<ActivityDataPB> _ActivityDataPB = new List<ActivityDataPB>();
		[ProtoMember(1, Name = @"ActivityDataPB", DataFormat = DataFormat.Default)]
		public List<ActivityDataPB> ActivityDataPB
		{
			get { return _ActivityDataPB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
