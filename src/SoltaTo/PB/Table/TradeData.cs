/*
 * Wraps the TradePB table as repeated tag 1 in a single protobuf message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Container for TradePB rows in stream order.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"TradeData")]
	public class TradeData : IExtensible
	{
		public TradeData() {}

		/// <summary>
		/// Readonly and created empty; rows are appended in stream order, and duplicate IDs are
		/// kept.
		/// </summary>
		private readonly List<TradePB> _tradePB = new List<TradePB>();
		[ProtoMember(1, Name = @"tradePB", DataFormat = DataFormat.Default)]
		public List<TradePB> tradePB
		{
			get { return _tradePB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
