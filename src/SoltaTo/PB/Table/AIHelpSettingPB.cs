/*
 * Holds one ID, Name and Value row as a protobuf message. All three fields are required, so the ID
 * is written even when it is zero.
 */
using System;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	[System.Serializable]
	[ProtoContract(Name = @"AIHelpSettingPB")]
    public class AIHelpSettingPB : IExtensible
	{
		public AIHelpSettingPB() {}

		private int _ID;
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

		private string _Value;
		[ProtoMember(3, IsRequired = true, Name = @"Value", DataFormat = DataFormat.Default)]
		public string Value
		{
			get { return _Value; }
			set { _Value = value; }
		}

		private IExtension extensionObject;
		/// <summary>
		/// Unknown fields found on read are stored in extensionObject and written back out on the
		/// next serialize; with createIfMissing false no extension object is created.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
