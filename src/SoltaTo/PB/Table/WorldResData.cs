/*
 * A protobuf-net message wrapping WorldResPB rows as repeated tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Container for WorldResPB rows in stream order.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"WorldResData")]
	public class WorldResData : IExtensible
	{
		public WorldResData() {}

		/// <summary>
		/// Getter-only and readonly, so protobuf-net adds rows into this list. It is empty, not
		/// null, when the stream has none.
		/// </summary>
		private readonly List<WorldResPB> _worldResPB = new List<WorldResPB>();
		[ProtoMember(1, Name = @"worldResPB", DataFormat = DataFormat.Default)]
		public List<WorldResPB> worldResPB
		{
			get { return _worldResPB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
