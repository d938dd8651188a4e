/*
 * A protobuf-net message whose tag 1 repeats UnionNormalGradePB rows, read and written in list
 * order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Container for UnionNormalGradePB rows in stream order.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"UnionNormalGradeData")]
	public class UnionNormalGradeData : IExtensible
	{
		public UnionNormalGradeData() {}

		/// <summary>
		/// Getter-only and readonly: protobuf-net appends decoded rows to this list. It is
		/// therefore never null, even for a table with no rows.
		/// </summary>
		private readonly List<UnionNormalGradePB> _unionNormalGradePB = new List<UnionNormalGradePB>();
		[ProtoMember(1, Name = @"unionNormalGradePB", DataFormat = DataFormat.Default)]
		public List<UnionNormalGradePB> unionNormalGradePB
		{
			get { return _unionNormalGradePB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
