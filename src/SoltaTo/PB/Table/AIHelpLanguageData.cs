/*
 * Holds a whole AIHelpLanguagePB table as one protobuf message, with every row carried in repeated
 * tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Container for AIHelpLanguagePB rows in stream order.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"AIHelpLanguageData")]
	public class AIHelpLanguageData : IExtensible
	{
		public AIHelpLanguageData() {}

		/// <summary>
		/// Get-only and readonly, so the list is never null; decoded rows are added to it, and
		/// duplicate IDs are kept as they come.
		/// </summary>
		private readonly List<AIHelpLanguagePB> _aiHelpLanguagePB = new List<AIHelpLanguagePB>();
		[ProtoMember(1, Name = @"aiHelpLanguagePB", DataFormat = DataFormat.Default)]
		public List<AIHelpLanguagePB> aiHelpLanguagePB
		{
			get { return _aiHelpLanguagePB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
