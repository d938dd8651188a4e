/*
 * A protobuf-net message wrapping UnionShopPB rows under repeated tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Container for UnionShopPB rows in stream order.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"UnionShopData")]
	public class UnionShopData : IExtensible
	{
		public UnionShopData() {}

		/// <summary>
		/// Readonly and without a setter, so protobuf-net appends each decoded row here. Merging
		/// the same stream twice into one object doubles the rows.
		/// </summary>
		private readonly List<UnionShopPB> _unionShopPB = new List<UnionShopPB>();
		[ProtoMember(1, Name = @"unionShopPB", DataFormat = DataFormat.Default)]
		public List<UnionShopPB> unionShopPB
		{
			get { return _unionShopPB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
