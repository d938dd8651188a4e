/*
 * A protobuf-net message carrying UnionGradeNumPB rows as repeated tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Container for UnionGradeNumPB rows in stream order.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"UnionGradeNumData")]
	public class UnionGradeNumData : IExtensible
	{
		public UnionGradeNumData() {}

		/// <summary>
		/// Created with the object and exposed without a setter, so deserialization fills this
		/// instance. An empty stream leaves it empty rather than null.
		/// </summary>
		private readonly List<UnionGradeNumPB> _unionGradeNumPB = new List<UnionGradeNumPB>();
		[ProtoMember(1, Name = @"unionGradeNumPB", DataFormat = DataFormat.Default)]
		public List<UnionGradeNumPB> unionGradeNumPB
		{
			get { return _unionGradeNumPB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
