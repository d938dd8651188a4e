/*
 * A protobuf-net message whose only field, tag 1, repeats UnionGiftPB rows.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Container for UnionGiftPB rows in stream order.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"UnionGiftData")]
	public class UnionGiftData : IExtensible
	{
		public UnionGiftData() {}

		/// <summary>
		/// Never null and never replaced. With no setter, protobuf-net adds each decoded row to
		/// this list, so merging into a used object appends to it.
		/// </summary>
		private readonly List<UnionGiftPB> _unionGiftPB = new List<UnionGiftPB>();
		[ProtoMember(1, Name = @"unionGiftPB", DataFormat = DataFormat.Default)]
		public List<UnionGiftPB> unionGiftPB
		{
			get { return _unionGiftPB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
