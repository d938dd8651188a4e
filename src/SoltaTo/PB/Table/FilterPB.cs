/*
 * One filter row: an int ID in tag 1 and the Filter string in tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Name filter row.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"FilterPB")]
	public class FilterPB : IExtensible
	{
		public FilterPB() {}

		private int _ID;
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		/// <summary>
		/// The string is stored exactly as decoded; no trimming or case folding happens here, so
		/// any matching rules belong to the code that reads it.
		/// </summary>
		private string _Filter;
		[ProtoMember(2, IsRequired = true, Name = @"Filter", DataFormat = DataFormat.Default)]
		public string Filter
		{
			get { return _Filter; }
			set { _Filter = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
