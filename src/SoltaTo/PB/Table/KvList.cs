/*
 * Wraps a repeated run of KvField pairs in tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// A list of KvField pairs.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"KvList")]
	public class KvList : IExtensible
	{
		public KvList() {}

		/// <summary>
		/// A list, not a dictionary, so repeated keys are kept in order; callers that index by Key
		/// must decide which one wins.
		/// </summary>
		private readonly List<KvField> _Kv = new List<KvField>();
		[ProtoMember(1, Name = @"Kv", DataFormat = DataFormat.Default)]
		public List<KvField> Kv
		{
			get { return _Kv; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
