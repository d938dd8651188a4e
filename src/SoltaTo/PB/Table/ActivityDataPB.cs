/*
 * One activity row: ID, name, description, icon and priority in tags 1 to 5, and an optional
 * Duration list of int pairs in tag 6 that stays null when the stream omits it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Activity row.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"ActivityDataPB")]
	public class ActivityDataPB : IExtensible
	{
		public ActivityDataPB() {}

		private int _ID;
		/// <summary>
		/// TwosComplement encodes the int as a plain varint, so a negative ID costs ten bytes on
		/// the wire; the tag numbers here must stay fixed for earlier data to decode.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		private string _Name;
		[ProtoMember(2, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		private string _Desc;
		[ProtoMember(3, IsRequired = true, Name = @"Desc", DataFormat = DataFormat.Default)]
		public string Desc
		{
			get { return _Desc; }
			set { _Desc = value; }
		}

		private string _Icon;
		[ProtoMember(4, IsRequired = true, Name = @"Icon", DataFormat = DataFormat.Default)]
		public string Icon
		{
			get { return _Icon; }
			set { _Icon = value; }
		}

		private int _Priority;
		[ProtoMember(5, IsRequired = true, Name = @"Priority", DataFormat = DataFormat.TwosComplement)]
		public int Priority
		{
			get { return _Priority; }
			set { _Priority = value; }
		}

		/// <summary>
		/// Starts null and is set only when tag 6 is present, so readers need a null check before
		/// touching Duration.Kv.
		/// </summary>
		private KvList _Duration = null;
		[ProtoMember(6, IsRequired = false, Name = @"Duration", DataFormat = DataFormat.Default)]
		public KvList Duration
		{
			get { return _Duration; }
			set { _Duration = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
