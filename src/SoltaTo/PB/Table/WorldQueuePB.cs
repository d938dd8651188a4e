/*
 * Decodes one march queue row: required ints ID, Action, Step and Button, strings Text and Icon,
 * and a repeated Request list. Button is a single int here, unlike the Button list of
 * WorldQueueFuncPB.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// March queue row, matched by action and step.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"WorldQueuePB")]
	public class WorldQueuePB : IExtensible
	{
		public WorldQueuePB() {}

		private int _ID;
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		private int _Action;
		[ProtoMember(2, IsRequired = true, Name = @"Action", DataFormat = DataFormat.TwosComplement)]
		public int Action
		{
			get { return _Action; }
			set { _Action = value; }
		}

		private int _Step;
		[ProtoMember(3, IsRequired = true, Name = @"Step", DataFormat = DataFormat.TwosComplement)]
		public int Step
		{
			get { return _Step; }
			set { _Step = value; }
		}

		/// <summary>
		/// The only repeated field here: empty, never null, when tag 4 is missing. It is kept in
		/// stream order and written as one unpacked entry per value.
		/// </summary>
		private readonly List<int> _Request = new List<int>();
		[ProtoMember(4, Name = @"Request", DataFormat = DataFormat.TwosComplement)]
		public List<int> Request
		{
			get { return _Request; }
		}

		private string _Text;
		/// <summary>
		/// Required strings such as Text and Icon are written even when empty.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name = @"Text", DataFormat = DataFormat.Default)]
		public string Text
		{
			get { return _Text; }
			set { _Text = value; }
		}

		private int _Button;
		[ProtoMember(6, IsRequired = true, Name = @"Button", DataFormat = DataFormat.TwosComplement)]
		public int Button
		{
			get { return _Button; }
			set { _Button = value; }
		}

		private string _Icon;
		[ProtoMember(7, IsRequired = true, Name = @"Icon", DataFormat = DataFormat.Default)]
		public string Icon
		{
			get { return _Icon; }
			set { _Icon = value; }
		}

		/// <summary>
		/// Keeps unknown-tag fields so a read-then-write round trip does not drop them.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
