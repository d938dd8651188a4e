/*
 * A protobuf-net message carrying WorldQueueFuncPB rows as repeated tag 1, in list order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Container for WorldQueueFuncPB rows in stream order.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"WorldQueueFuncData")]
	public class WorldQueueFuncData : IExtensible
	{
		public WorldQueueFuncData() {}

		/// <summary>
		/// Readonly and getter-only, so protobuf-net appends rows to this instance. It is never
		/// null, and an empty stream gives an empty list.
		/// </summary>
		private readonly List<WorldQueueFuncPB> _worldQueueFuncPB = new List<WorldQueueFuncPB>();
		[ProtoMember(1, Name = @"worldQueueFuncPB", DataFormat = DataFormat.Default)]
		public List<WorldQueueFuncPB> worldQueueFuncPB
		{
			get { return _worldQueueFuncPB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
