/*
 * Defines the protobuf-net messages for a talent tree: TalentTechInfo describes one tech,
 * TalentGroupInfo describes a group with a list of techs and a point balance, and two
 * request/response pairs carry the list query and a study action. TalentListResp nests groups,
 * which nest techs, so one response serializes the whole tree in a single pass. Each request and
 * response class nests a DEF enum whose single ID member holds its own number, 4400 through 4403
 * in declaration order. Every scalar is required, so zero and false values are still written.
 */
using System;
using System.Collections.Generic;

namespace SoltaTo.PB.Proto
{
	/// <summary>
	/// One tech entry; all three tags are required, so an is_unlock of false and a level of 0 still
	/// go on the wire.
	/// </summary>
	[Serializable, global::ProtoBuf.ProtoContract(Name = @"TalentTechInfo")]
	public class TalentTechInfo : global::ProtoBuf.IExtensible
	{
		public TalentTechInfo()
		{
		}

		private int _tech_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"tech_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int tech_id
		{
			get
			{
				return this._tech_id;
			}
			set
			{
				this._tech_id = value;
			}
		}
		private bool _is_unlock;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"is_unlock", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool is_unlock
		{
			get
			{
				return this._is_unlock;
			}
			set
			{
				this._is_unlock = value;
			}
		}
		private int _level;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}
		/// <summary>
		/// Keeps fields with undeclared tags from decoding so they round-trip on the next
		/// serialization; it is built lazily, only when createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// A group with its open flag, the techs listed for it and its remaining points; the list sits
	/// at tag 3, between the scalar tags.
	/// </summary>
	[Serializable, global::ProtoBuf.ProtoContract(Name = @"TalentGroupInfo")]
	public class TalentGroupInfo : global::ProtoBuf.IExtensible
	{
		public TalentGroupInfo()
		{
		}

		private int _group_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"group_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int group_id
		{
			get
			{
				return this._group_id;
			}
			set
			{
				this._group_id = value;
			}
		}
		private bool _is_open;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"is_open", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool is_open
		{
			get
			{
				return this._is_open;
			}
			set
			{
				this._is_open = value;
			}
		}
		/// <summary>
		/// Readonly and without a setter: the deserializer appends decoded TalentTechInfo items to
		/// this existing list, so merging into an existing instance adds to its entries rather than
		/// replacing them.
		/// </summary>
		private readonly List<SoltaTo.PB.Proto.TalentTechInfo> _active_tech_list = new List<SoltaTo.PB.Proto.TalentTechInfo>();
		[global::ProtoBuf.ProtoMember(3, Name = @"active_tech_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<SoltaTo.PB.Proto.TalentTechInfo> active_tech_list
		{
			get
			{
				return this._active_tech_list;
			}
		}

		/// <summary>
		/// Required like the tags before it, so a balance of 0 is written; ZigZag keeps a negative
		/// balance such as -1 to one byte, encoded as 1.
		/// </summary>
		private int _remain_tech_point;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"remain_tech_point", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int remain_tech_point
		{
			get
			{
				return this._remain_tech_point;
			}
			set
			{
				this._remain_tech_point = value;
			}
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}


	/// <summary>
	/// Carries no fields, so an instance serializes to an empty payload unless the extension object
	/// holds unknown fields kept from decoding.
	/// </summary>
	[Serializable, global::ProtoBuf.ProtoContract(Name = @"TalentListReq")]
	public class TalentListReq : global::ProtoBuf.IExtensible
	{
		public TalentListReq()
		{
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		/// <summary>
		/// Each message class nests its own DEF, so TalentListReq.DEF.ID and TalentListResp.DEF.ID
		/// are distinct types with consecutive values, 4400 and 4401.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 4400)]
			ID = 4400
		}
	}

	/// <summary>
	/// Holds the active group id and every group in tree_list; an empty tree_list adds no bytes,
	/// while active_group_id is always written.
	/// </summary>
	[Serializable, global::ProtoBuf.ProtoContract(Name = @"TalentListResp")]
	public class TalentListResp : global::ProtoBuf.IExtensible
	{
		public TalentListResp()
		{
		}
		private int _active_group_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"active_group_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int active_group_id
		{
			get
			{
				return this._active_group_id;
			}
			set
			{
				this._active_group_id = value;
			}
		}
		/// <summary>
		/// Each TalentGroupInfo is written as a length-delimited nested message under tag 2, one
		/// record per list entry, in list order.
		/// </summary>
		private readonly List<SoltaTo.PB.Proto.TalentGroupInfo> _tree_list = new List<SoltaTo.PB.Proto.TalentGroupInfo>();
		[global::ProtoBuf.ProtoMember(2, Name = @"tree_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<SoltaTo.PB.Proto.TalentGroupInfo> tree_list
		{
			get
			{
				return this._tree_list;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 4401)]
			ID = 4401
		}
	}

	/// <summary>
	/// Names a tech by group_id and tech_id together with a level; all three are required, so each
	/// is written even at 0.
	/// </summary>
	[Serializable, global::ProtoBuf.ProtoContract(Name = @"TalentStudyReq")]
	public class TalentStudyReq : global::ProtoBuf.IExtensible
	{
		public TalentStudyReq()
		{}

		private int _group_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"group_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int group_id
		{
			get { return this._group_id; }
			set { this._group_id = value; }
		}
		private int _tech_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"tech_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int tech_id
		{
			get { return this._tech_id; }
			set { this._tech_id = value; }
		}
		private int _level;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 4402)]
			ID = 4402
		}
	}

	/// <summary>
	/// Carries the same three tags as TalentStudyReq, in the same order and encoding, plus
	/// remain_tech_point under tag 4.
	/// </summary>
	[Serializable, global::ProtoBuf.ProtoContract(Name = @"TalentStudyResp")]
	public class TalentStudyResp : global::ProtoBuf.IExtensible
	{
		public TalentStudyResp()
		{
		}

		private int _group_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"group_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int group_id
		{
			get
			{
				return this._group_id;
			}
			set
			{
				this._group_id = value;
			}
		}
		private int _tech_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"tech_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int tech_id
		{
			get
			{
				return this._tech_id;
			}
			set
			{
				this._tech_id = value;
			}
		}
		private int _level;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}
		private int _remain_tech_point;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"remain_tech_point", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int remain_tech_point
		{
			get
			{
				return this._remain_tech_point;
			}
			set
			{
				this._remain_tech_point = value;
			}
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		/// <summary>
		/// 4403 follows the 4402 of TalentStudyReq, so the four DEF.ID values in this file run
		/// without gaps.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 4403)]
			ID = 4403
		}
	}
}
