/*
 * Holds an ordered run of KvString entries in repeated tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// A list of KvString description entries.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"MoreInforDescList")]
	public class MoreInforDescList : IExtensible
	{
		public MoreInforDescList() {}

		/// <summary>
		/// Never null; decoded entries are appended, and since this is a list, two entries with the
		/// same Key both survive.
		/// </summary>
		private readonly List<KvString> _Infors = new List<KvString>();
		[ProtoMember(1, Name = @"Infors", DataFormat = DataFormat.Default)]
		public List<KvString> Infors
		{
			get { return _Infors; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
