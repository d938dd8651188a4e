/*
 * A protobuf-net message wrapping WorldQueuePB rows under repeated tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Container for WorldQueuePB rows in stream order.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"WorldQueueData")]
	public class WorldQueueData : IExtensible
	{
		public WorldQueueData() {}

		/// <summary>
		/// Filled in place by deserialization since it has no setter. With no rows it stays empty,
		/// and a merge appends to the existing list rather than replacing it.
		/// </summary>
		private readonly List<WorldQueuePB> _worldQueuePB = new List<WorldQueuePB>();
		[ProtoMember(1, Name = @"worldQueuePB", DataFormat = DataFormat.Default)]
		public List<WorldQueuePB> worldQueuePB
		{
			get { return _worldQueuePB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
