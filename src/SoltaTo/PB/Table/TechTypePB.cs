/*
 * One tech node: its Tree and TechID ints, NameKey, DescKey and Icon strings, a MaxLv int, an
 * optional Pos, and two repeated int lists, ChildNode and OpenTech, in tags 1 to 9.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Tech type row, keyed by TechID.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"TechTypePB")]
	public class TechTypePB : IExtensible
	{
		public TechTypePB() {}

		private int _Tree;
		[ProtoMember(1, IsRequired = true, Name = @"Tree", DataFormat = DataFormat.TwosComplement)]
		public int Tree
		{
			get { return _Tree; }
			set { _Tree = value; }
		}

		private int _TechID;
		[ProtoMember(2, IsRequired = true, Name = @"TechID", DataFormat = DataFormat.TwosComplement)]
		public int TechID
		{
			get { return _TechID; }
			set { _TechID = value; }
		}

		private string _NameKey;
		[ProtoMember(3, IsRequired = true, Name = @"NameKey", DataFormat = DataFormat.Default)]
		public string NameKey
		{
			get { return _NameKey; }
			set { _NameKey = value; }
		}

		private string _DescKey;
		[ProtoMember(4, IsRequired = true, Name = @"DescKey", DataFormat = DataFormat.Default)]
		public string DescKey
		{
			get { return _DescKey; }
			set { _DescKey = value; }
		}

		private string _Icon;
		[ProtoMember(5, IsRequired = true, Name = @"Icon", DataFormat = DataFormat.Default)]
		public string Icon
		{
			get { return _Icon; }
			set { _Icon = value; }
		}

		private int _MaxLv;
		/// <summary>
		/// MaxLv is stored as given; nothing here bounds a level against it.
		/// </summary>
		[ProtoMember(6, IsRequired = true, Name = @"MaxLv", DataFormat = DataFormat.TwosComplement)]
		public int MaxLv
		{
			get { return _MaxLv; }
			set { _MaxLv = value; }
		}

		/// <summary>
		/// Pos starts null and is only set when tag 7 appears, so code that places nodes must
		/// handle a row with no position.
		/// </summary>
		private PosField _Pos = null;
		[ProtoMember(7, IsRequired = false, Name = @"Pos", DataFormat = DataFormat.Default)]
		public PosField Pos
		{
			get { return _Pos; }
			set { _Pos = value; }
		}

		/// <summary>
		/// ChildNode and OpenTech are int lists written without packing, so each entry costs its
		/// own tag; both are readonly, keep stream order, and stay empty when the stream has none.
		/// </summary>
		private readonly List<int> _ChildNode = new List<int>();
		[ProtoMember(8, Name = @"ChildNode", DataFormat = DataFormat.TwosComplement)]
		public List<int> ChildNode
		{
			get { return _ChildNode; }
		}

		private readonly List<int> _OpenTech = new List<int>();
		[ProtoMember(9, Name = @"OpenTech", DataFormat = DataFormat.TwosComplement)]
		public List<int> OpenTech
		{
			get { return _OpenTech; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
