/*
 * A protobuf-net message wrapping WorldFuncPB rows as repeated tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Container for WorldFuncPB rows in stream order.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"WorldFuncData")]
	public class WorldFuncData : IExtensible
	{
		public WorldFuncData() {}

		/// <summary>
		/// Readonly and getter-only, so deserialization fills this same list. It is empty rather
		/// than null for a stream with no rows.
		/// </summary>
		private readonly List<WorldFuncPB> _worldFuncPB = new List<WorldFuncPB>();
		[ProtoMember(1, Name = @"worldFuncPB", DataFormat = DataFormat.Default)]
		public List<WorldFuncPB> worldFuncPB
		{
			get { return _worldFuncPB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
