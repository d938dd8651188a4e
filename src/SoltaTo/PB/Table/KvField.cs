/*
 * Two required ints, Key in tag 1 and Value in tag 2; KvList repeats them, and ActivityDataPB uses
 * that list as Duration.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// An int key and int value pair.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"KvField")]
	public class KvField : IExtensible
	{
		public KvField() {}

		private int _Key;
		/// <summary>
		/// Required means both ints are written even when 0, so a pair of zeros still takes space
		/// on the wire.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"Key", DataFormat = DataFormat.TwosComplement)]
		public int Key
		{
			get { return _Key; }
			set { _Key = value; }
		}

		private int _Value;
		[ProtoMember(2, IsRequired = true, Name = @"Value", DataFormat = DataFormat.TwosComplement)]
		public int Value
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
