/*
 * Wraps rows of type AIHelpLinkPB as repeated tag 1 of one protobuf message, kept in stream order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Container for AIHelpLinkPB rows in stream order.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"AIHelpLinkData")]
	public class AIHelpLinkData : IExtensible
	{
		public AIHelpLinkData() {}

		/// <summary>
		/// The list object is created once and never replaced, so callers may keep a reference;
		/// merging a stream into this instance appends rows rather than resetting the list.
		/// </summary>
		private readonly List<AIHelpLinkPB> _aiHelpLinkPB = new List<AIHelpLinkPB>();
		[ProtoMember(1, Name = @"aiHelpLinkPB", DataFormat = DataFormat.Default)]
		public List<AIHelpLinkPB> aiHelpLinkPB
		{
			get { return _aiHelpLinkPB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
