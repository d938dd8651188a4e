/*
 * Two string fields, Key in tag 1 and Value in tag 2, both marked required; MoreInforDescList
 * repeats them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// A string key and string value pair.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"KvString")]
	public class KvString : IExtensible
	{
		public KvString() {}

		/// <summary>
		/// Neither backing field has an initializer, so Key and Value are null until they are set
		/// or decoded.
		/// </summary>
		private string _Key;
		[ProtoMember(1, IsRequired = true, Name = @"Key", DataFormat = DataFormat.Default)]
		public string Key
		{
			get { return _Key; }
			set { _Key = value; }
		}

		private string _Value;
		[ProtoMember(2, IsRequired = true, Name = @"Value", DataFormat = DataFormat.Default)]
		public string Value
		{
			get { return _Value; }
			set { _Value = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
