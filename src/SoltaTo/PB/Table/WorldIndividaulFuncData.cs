/*
 * A protobuf-net message carrying WorldIndividaulFuncPB rows as repeated tag 1, in stream order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Container for WorldIndividaulFuncPB rows in stream order.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"WorldIndividaulFuncData")]
	public class WorldIndividaulFuncData : IExtensible
	{
		public WorldIndividaulFuncData() {}

		/// <summary>
		/// Exposed without a setter, so protobuf-net adds each decoded row to this list. It is
		/// therefore never null and is empty for an empty table.
		/// </summary>
		private readonly List<WorldIndividaulFuncPB> _worldIndividaulFuncPB = new List<WorldIndividaulFuncPB>();
		[ProtoMember(1, Name = @"worldIndividaulFuncPB", DataFormat = DataFormat.Default)]
		public List<WorldIndividaulFuncPB> worldIndividaulFuncPB
		{
			get { return _worldIndividaulFuncPB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
