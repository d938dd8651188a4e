/*
 * A protobuf-net message holding UnionTechLevelPB rows as repeated tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Container for UnionTechLevelPB rows in stream order.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"UnionTechLevelData")]
	public class UnionTechLevelData : IExtensible
	{
		public UnionTechLevelData() {}

		/// <summary>
		/// Never null: it is built with the object, has no setter, and deserialization adds rows
		/// into it. An absent tag 1 gives an empty list.
		/// </summary>
		private readonly List<UnionTechLevelPB> _unionTechLevelPB = new List<UnionTechLevelPB>();
		[ProtoMember(1, Name = @"unionTechLevelPB", DataFormat = DataFormat.Default)]
		public List<UnionTechLevelPB> unionTechLevelPB
		{
			get { return _unionTechLevelPB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
