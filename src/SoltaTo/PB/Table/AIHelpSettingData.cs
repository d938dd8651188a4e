/*
 * Wraps a whole AIHelpSettingPB table as one message whose field 1 repeats once per row, in list
 * order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	[SerializableAttribute()]
	[ProtoContract(Name = @"AIHelpSettingData")]
    public class AIHelpSettingData : IExtensible
	{
		public AIHelpSettingData() {}
		
		/// <summary>
		/// Readonly and created up front so the property is never null; with no setter,
		/// deserialization appends decoded rows to this list, adding to any rows already present.
		/// </summary>
		private readonly List<AIHelpSettingPB> _aiHelpSettingPB = new List<AIHelpSettingPB>();
		[ProtoMember(1, Name = @"aiHelpSettingPB", DataFormat = DataFormat.Default)]
		public List<AIHelpSettingPB> aiHelpSettingPB
		{
			get { return _aiHelpSettingPB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
