/*
 * A protobuf-net message wrapping WorldPB rows as repeated tag 1, kept in stream order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Container for WorldPB rows in stream order.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"WorldData")]
	public class WorldData : IExtensible
	{
		public WorldData() {}

		/// <summary>
		/// No setter, so protobuf-net appends decoded rows to this instance. The list is empty, not
		/// null, when no rows arrive.
		/// </summary>
		private readonly List<WorldPB> _worldPB = new List<WorldPB>();
		[ProtoMember(1, Name = @"worldPB", DataFormat = DataFormat.Default)]
		public List<WorldPB> worldPB
		{
			get { return _worldPB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
