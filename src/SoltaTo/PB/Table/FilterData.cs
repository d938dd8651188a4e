/*
 * Wraps the FilterPB table as repeated tag 1 in one protobuf message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Container for FilterPB rows in stream order.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"FilterData")]
	public class FilterData : IExtensible
	{
		public FilterData() {}

		/// <summary>
		/// Created once and never reassigned; an empty stream leaves it empty rather than null, and
		/// rows keep their encoded order.
		/// </summary>
		private readonly List<FilterPB> _filterPB = new List<FilterPB>();
		[ProtoMember(1, Name = @"filterPB", DataFormat = DataFormat.Default)]
		public List<FilterPB> filterPB
		{
			get { return _filterPB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
