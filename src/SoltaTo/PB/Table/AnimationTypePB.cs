/*
 * One animation row keyed by ID, with State, Direction, Group and FlipX integers and an Animation
 * string. It is serialized as six required protobuf fields with tags 1 to 6, and every field is
 * written even when zero.
 */
using System;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	[System.Serializable]
	[ProtoContract(Name = @"AnimationTypePB")]
    public class AnimationTypePB : IExtensible
	{
		public AnimationTypePB() {}

		private int _ID;
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		private int _State;
		[ProtoMember(2, IsRequired = true, Name = @"State", DataFormat = DataFormat.TwosComplement)]
		public int State
		{
			get { return _State; }
			set { _State = value; }
		}

		/// <summary>
		/// Direction, like the other int fields here, uses TwosComplement varints: 0 to 127 take
		/// one byte, but any negative value takes ten bytes.
		/// </summary>
		private int _Direction;
		[ProtoMember(3, IsRequired = true, Name = @"Direction", DataFormat = DataFormat.TwosComplement)]
		public int Direction
		{
			get { return _Direction; }
			set { _Direction = value; }
		}

		private string _Animation;
		[ProtoMember(4, IsRequired = true, Name = @"Animation", DataFormat = DataFormat.Default)]
		public string Animation
		{
			get { return _Animation; }
			set { _Animation = value; }
		}

		/// <summary>
		/// FlipX is an int, not a bool, so any integer survives a round trip unchanged; field 5 set
		/// to 1 encodes as 28 01.
		/// </summary>
		private int _FlipX;
		[ProtoMember(5, IsRequired = true, Name = @"FlipX", DataFormat = DataFormat.TwosComplement)]
		public int FlipX
		{
			get { return _FlipX; }
			set { _FlipX = value; }
		}

		private int _Group;
		[ProtoMember(6, IsRequired = true, Name = @"Group", DataFormat = DataFormat.TwosComplement)]
		public int Group
		{
			get { return _Group; }
			set { _Group = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
