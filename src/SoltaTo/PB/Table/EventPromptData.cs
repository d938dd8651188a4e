/*
 * Holds the EventPromptPB table as repeated tag 1 of one protobuf message, with rows kept in the
 * order they were written.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Container for EventPromptPB rows in stream order.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"EventPromptData")]
	public class EventPromptData : IExtensible
	{
		public EventPromptData() {}

		/// <summary>
		/// Get-only list created with the object; decoding appends to it, so merging a second
		/// stream into the same instance doubles the rows.
		/// </summary>
		private readonly List<EventPromptPB> _eventPromptPB = new List<EventPromptPB>();
		[ProtoMember(1, Name = @"eventPromptPB", DataFormat = DataFormat.Default)]
		public List<EventPromptPB> eventPromptPB
		{
			get { return _eventPromptPB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
