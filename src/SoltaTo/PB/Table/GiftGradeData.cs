/*
 * Wraps GiftGradePB rows as repeated tag 1 of one protobuf message, so a whole table is read in
 * one call.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Container for GiftGradePB rows in stream order.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"GiftGradeData")]
	public class GiftGradeData : IExtensible
	{
		public GiftGradeData() {}

		/// <summary>
		/// Never null; rows are appended in stream order, and none are merged or dropped here.
		/// </summary>
		private readonly List<GiftGradePB> _giftGradePB = new List<GiftGradePB>();
		[ProtoMember(1, Name = @"giftGradePB", DataFormat = DataFormat.Default)]
		public List<GiftGradePB> giftGradePB
		{
			get { return _giftGradePB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
