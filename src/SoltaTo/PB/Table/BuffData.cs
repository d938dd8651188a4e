/*
 * Wraps the BuffPB table as one message whose field 1 repeats once per buff row.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	[System.Serializable]
	[ProtoContract(Name = @"BuffData")]
    public class BuffData : IExtensible
	{
		public BuffData() {}
		
		/// <summary>
		/// Never null; deserialization appends each decoded row to this list.
		/// </summary>
		private readonly List<BuffPB> _buffPB = new List<BuffPB>();
		[ProtoMember(1, Name = @"buffPB", DataFormat = DataFormat.Default)]
		public List<BuffPB> buffPB
		{
			get { return _buffPB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
