/*
 * Decodes one shop row of four required ints: Id, Itemid and two prices, ContributionPrice and
 * IntegralPrice. The class keeps the two prices apart and does no pricing itself.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Alliance shop row, keyed by Id.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"UnionShopPB")]
	public class UnionShopPB : IExtensible
	{
		public UnionShopPB() {}

		private int _Id;
		/// <summary>
		/// The wire name is "Id", not "ID" as in the other rows, so anything matching fields by
		/// name must use this spelling. Tag 1 is what protobuf-net matches on when decoding.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = DataFormat.TwosComplement)]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; }
		}

		private int _Itemid;
		[ProtoMember(2, IsRequired = true, Name = @"Itemid", DataFormat = DataFormat.TwosComplement)]
		public int Itemid
		{
			get { return _Itemid; }
			set { _Itemid = value; }
		}

		private int _ContributionPrice;
		[ProtoMember(3, IsRequired = true, Name = @"ContributionPrice", DataFormat = DataFormat.TwosComplement)]
		public int ContributionPrice
		{
			get { return _ContributionPrice; }
			set { _ContributionPrice = value; }
		}

		private int _IntegralPrice;
		[ProtoMember(4, IsRequired = true, Name = @"IntegralPrice", DataFormat = DataFormat.TwosComplement)]
		public int IntegralPrice
		{
			get { return _IntegralPrice; }
			set { _IntegralPrice = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
