/*
 * Declares protobuf-net message contracts, in which ProtoMember attributes map properties to
 * numbered wire fields, so the tag numbers, not property names or declaration order, decide the
 * binary layout. Every class implements IExtensible and keeps a lazily created extension store,
 * which lets fields the class does not map survive a read and a later write. All classes except
 * GoldItems nest a DEF enum whose single ID member ties a fixed number to that message. Some
 * messages embed others, for example a list of GoldItems inside RechargeGoldItemListResp, or lists
 * of AttrKV, EquipInfo and ItemsField in other responses.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    /// <summary>
    /// Holds only a repeated GoldItems list under tag 1. An empty list writes no bytes for that
    /// field, so an empty response serializes to an empty payload.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RechargeGoldItemListResp")]
    public class RechargeGoldItemListResp : IExtensible
    	{
    	/// <summary>
    	/// The field is readonly and the property has no setter, so callers fill or clear this list
    	/// in place. On read, protobuf-net adds each decoded GoldItems to this existing instance
    	/// rather than replacing it.
    	/// </summary>
    	private readonly System.Collections.Generic.List<GoldItems> _gold_items = new System.Collections.Generic.List<GoldItems>();
    	/// <summary>
    	/// For a message element type, DataFormat.Default writes each GoldItems as its own
    	/// length-delimited entry carrying tag 1, one entry per list item.
    	/// </summary>
    	[ProtoMember(1, Name=@"gold_items", DataFormat = DataFormat.Default)]
    	public List<GoldItems> gold_items
    	{
    		get { return _gold_items; }
    	}

    	/// <summary>
    	/// Stays null until GetExtensionObject is called with createIfMissing true, which is how
    	/// protobuf-net stores field numbers this class does not map.
    	/// </summary>
    	private IExtension extensionObject;
    	/// <summary>
    	/// This is an explicit interface implementation, so it is reachable only through an
    	/// IExtensible reference. Passing the field by ref lets the helper assign a newly created
    	/// store back into this instance.
    	/// </summary>
    	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    	/// <summary>
    	/// Exposes 3336 as DEF.ID. The ProtoEnum Value matches the C# value, so the enum converts
    	/// and serializes with the same number.
    	/// </summary>
    	[ProtoContract(Name=@"DEF")]
    	  public enum DEF
    	{
    	  [ProtoEnum(Name=@"ID", Value=3336)]
    	  ID = 3336
    	}

    }
    
    /// <summary>
    /// Declares no data members, so an instance serializes to zero bytes unless extension data was
    /// captured on read. Only its type and DEF.ID set it apart from the other empty message,
    /// RoleCreateResp.
    /// </summary>
    [Serializable, ProtoContract(Name=@"DailyUpdatePush")]
    public class DailyUpdatePush : IExtensible
    	{
    	private IExtension extensionObject;
    	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    	[ProtoContract(Name=@"DEF")]
    	  public enum DEF
    	{
    	  [ProtoEnum(Name=@"ID", Value=3337)]
    	  ID = 3337
    	}

    }
    
    /// <summary>
    /// Two required int fields and no DEF enum. This type is the element type of
    /// RechargeGoldItemListResp.gold_items.
    /// </summary>
    [Serializable, ProtoContract(Name=@"GoldItems")]
    public class GoldItems : IExtensible
    	{
    		private int _id;
    		/// <summary>
    		/// With IsRequired true, protobuf-net writes the field even when it holds 0.
    		/// TwosComplement encodes it as a plain varint, so an id of 300 takes the tag byte 0x08
    		/// followed by 0xAC 0x02, while any negative value takes ten bytes.
    		/// </summary>
    		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    		public int id
    		{
    			get { return _id; }
    			set { _id = value; }
    		}
    		private int _pay_times;
    		/// <summary>
    		/// Tag 2 with varint wire type gives the key byte 0x10 (2 shifted left three bits, plus
    		/// wire type 0), so a pay_times of 5 is encoded as 0x10 0x05.
    		/// </summary>
    		[ProtoMember(2, IsRequired = true, Name=@"pay_times", DataFormat = DataFormat.TwosComplement)]
    		public int pay_times
    		{
    			get { return _pay_times; }
    			set { _pay_times = value; }
    		}
    		private IExtension extensionObject;
    		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [Serializable, ProtoContract(Name=@"AttributeReq")]
    public class AttributeReq : IExtensible
    	{
    	/// <summary>
    	/// No IsPacked option is set, so each int is written as its own tag-1 varint. Three ids 1,
    	/// 2 and 3 become 08 01 08 02 08 03, and an empty list writes nothing.
    	/// </summary>
    	private readonly System.Collections.Generic.List<int> _attribute_ids = new System.Collections.Generic.List<int>();
    	[ProtoMember(1, Name=@"attribute_ids", DataFormat = DataFormat.TwosComplement)]
    	public List<int> attribute_ids
    	{
    		get { return _attribute_ids; }
    	}

    	private IExtension extensionObject;
    	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    	[ProtoContract(Name=@"DEF")]
    	  public enum DEF
    	{
    	  [ProtoEnum(Name=@"ID", Value=2519)]
    	  ID = 2519
    	}

    }
    
    [Serializable, ProtoContract(Name=@"AttributeResp")]
    public class AttributeResp : IExtensible
    	{
    	/// <summary>
    	/// Uses the same tag, element type and format as PushAttributes.attrs, so the bytes of
    	/// either message decode into the other's list.
    	/// </summary>
    	private readonly System.Collections.Generic.List<AttrKV> _attrs = new System.Collections.Generic.List<AttrKV>();
    	[ProtoMember(1, Name=@"attrs", DataFormat = DataFormat.Default)]
    	public List<AttrKV> attrs
    	{
    		get { return _attrs; }
    	}

    	private IExtension extensionObject;
    	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    	[ProtoContract(Name=@"DEF")]
    	  public enum DEF
    	{
    	  [ProtoEnum(Name=@"ID", Value=2519)]
    	  ID = 2519
    	}

    }
    
    [Serializable, ProtoContract(Name=@"PushShortInfo")]
    public class PushShortInfo : IExtensible
    	{
    		/// <summary>
    		/// This reference-typed member is required and stays null until assigned. On read,
    		/// protobuf-net builds the ShortPlayer from the length-delimited bytes under tag 1.
    		/// </summary>
    		private ShortPlayer _info;
    		[ProtoMember(1, IsRequired = true, Name=@"info", DataFormat = DataFormat.Default)]
    		public ShortPlayer info
    		{
    			get { return _info; }
    			set { _info = value; }
    		}
    		private IExtension extensionObject;
    		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    	[ProtoContract(Name=@"DEF")]
    	  public enum DEF
    	{
    	  [ProtoEnum(Name=@"ID", Value=2521)]
    	  ID = 2521
    	}

    }
    
    [Serializable, ProtoContract(Name=@"PushAttributes")]
    public class PushAttributes : IExtensible
    	{
    	/// <summary>
    	/// Works like AttributeResp.attrs: a readonly list that is filled in place, with each
    	/// AttrKV written as a separate tag-1 entry.
    	/// </summary>
    	private readonly System.Collections.Generic.List<AttrKV> _attrs = new System.Collections.Generic.List<AttrKV>();
    	[ProtoMember(1, Name=@"attrs", DataFormat = DataFormat.Default)]
    	public List<AttrKV> attrs
    	{
    		get { return _attrs; }
    	}

    	private IExtension extensionObject;
    	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    	[ProtoContract(Name=@"DEF")]
    	  public enum DEF
    	{
    	  [ProtoEnum(Name=@"ID", Value=2523)]
    	  ID = 2523
    	}

    }
    
    [Serializable, ProtoContract(Name=@"HeroInfoReq")]
    public class HeroInfoReq : IExtensible
    	{
    		/// <summary>
    		/// Carries only a required id. Because IsRequired writes 0 as well, even a zero id
    		/// produces the two bytes 0x08 0x00.
    		/// </summary>
    		private int _id;
    		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    		public int id
    		{
    			get { return _id; }
    			set { _id = value; }
    		}
    		private IExtension extensionObject;
    		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    	[ProtoContract(Name=@"DEF")]
    	  public enum DEF
    	{
    	  [ProtoEnum(Name=@"ID", Value=2524)]
    	  ID = 2524
    	}

    }
    
    /// <summary>
    /// Eleven required fields describe one hero. Tag numbers run 1 to 5 and then 7 to 12, with 6
    /// not used by this class, and a reader keeps only the tags it maps.
    /// </summary>
    [Serializable, ProtoContract(Name=@"HeroInfoResp")]
    public class HeroInfoResp : IExtensible
    	{
    		private int _id;
    		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    		public int id
    		{
    			get { return _id; }
    			set { _id = value; }
    		}
    		private int _lv;
    		[ProtoMember(2, IsRequired = true, Name=@"lv", DataFormat = DataFormat.TwosComplement)]
    		public int lv
    		{
    			get { return _lv; }
    			set { _lv = value; }
    		}
    		private string _name;
    		/// <summary>
    		/// A string with DataFormat.Default is written as a length prefix followed by UTF-8
    		/// bytes. A three-letter ASCII name costs the tag byte 0x1A (3 shifted left three, plus
    		/// wire type 2), a length byte of 3 and three data bytes.
    		/// </summary>
    		[ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
    		public string name
    		{
    			get { return _name; }
    			set { _name = value; }
    		}
    		private int _exp;
    		[ProtoMember(4, IsRequired = true, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
    		public int exp
    		{
    			get { return _exp; }
    			set { _exp = value; }
    		}
    		private int _max_exp;
    		[ProtoMember(5, IsRequired = true, Name=@"max_exp", DataFormat = DataFormat.TwosComplement)]
    		public int max_exp
    		{
    			get { return _max_exp; }
    			set { _max_exp = value; }
    		}
    		private int _castle_lv;
    		/// <summary>
    		/// Tag 7 directly follows tag 5 in this class. Renumbering either one changes the bytes
    		/// peers exchange, so both sides must agree on 7 for castle_lv.
    		/// </summary>
    		[ProtoMember(7, IsRequired = true, Name=@"castle_lv", DataFormat = DataFormat.TwosComplement)]
    		public int castle_lv
    		{
    			get { return _castle_lv; }
    			set { _castle_lv = value; }
    		}
    		private int _icon_id;
    		[ProtoMember(8, IsRequired = true, Name=@"icon_id", DataFormat = DataFormat.TwosComplement)]
    		public int icon_id
    		{
    			get { return _icon_id; }
    			set { _icon_id = value; }
    		}
    		private int _power;
    		[ProtoMember(9, IsRequired = true, Name=@"power", DataFormat = DataFormat.TwosComplement)]
    		public int power
    		{
    			get { return _power; }
    			set { _power = value; }
    		}
    		private int _union_id;
    		[ProtoMember(10, IsRequired = true, Name=@"union_id", DataFormat = DataFormat.TwosComplement)]
    		public int union_id
    		{
    			get { return _union_id; }
    			set { _union_id = value; }
    		}
    		private string _union_name;
    		/// <summary>
    		/// Uses the same length-prefixed UTF-8 encoding as name, under tag 11, whose key byte
    		/// is 0x5A.
    		/// </summary>
    		[ProtoMember(11, IsRequired = true, Name=@"union_name", DataFormat = DataFormat.Default)]
    		public string union_name
    		{
    			get { return _union_name; }
    			set { _union_name = value; }
    		}
    		private int _kill_score;
    		[ProtoMember(12, IsRequired = true, Name=@"kill_score", DataFormat = DataFormat.TwosComplement)]
    		public int kill_score
    		{
    			get { return _kill_score; }
    			set { _kill_score = value; }
    		}
    		private IExtension extensionObject;
    		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    	[ProtoContract(Name=@"DEF")]
    	  public enum DEF
    	{
    	  [ProtoEnum(Name=@"ID", Value=2525)]
    	  ID = 2525
    	}

    }
    
    [Serializable, ProtoContract(Name=@"HeroRecordReq")]
    public class HeroRecordReq : IExtensible
    	{
    		private int _id;
    		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    		public int id
    		{
    			get { return _id; }
    			set { _id = value; }
    		}
    		private IExtension extensionObject;
    		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    	[ProtoContract(Name=@"DEF")]
    	  public enum DEF
    	{
    	  [ProtoEnum(Name=@"ID", Value=2526)]
    	  ID = 2526
    	}

    }
    
    /// <summary>
    /// An id plus ten required int counters under tags 1 to 11. Each one is a varint, so small
    /// counts take one byte after the tag, while values of 128 and above take more.
    /// </summary>
    [Serializable, ProtoContract(Name=@"HeroRecordResp")]
    public class HeroRecordResp : IExtensible
    	{
    		private int _id;
    		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    		public int id
    		{
    			get { return _id; }
    			set { _id = value; }
    		}
    		private int _win_times;
    		[ProtoMember(2, IsRequired = true, Name=@"win_times", DataFormat = DataFormat.TwosComplement)]
    		public int win_times
    		{
    			get { return _win_times; }
    			set { _win_times = value; }
    		}
    		private int _lose_times;
    		[ProtoMember(3, IsRequired = true, Name=@"lose_times", DataFormat = DataFormat.TwosComplement)]
    		public int lose_times
    		{
    			get { return _lose_times; }
    			set { _lose_times = value; }
    		}
    		private int _atk_win_times;
    		[ProtoMember(4, IsRequired = true, Name=@"atk_win_times", DataFormat = DataFormat.TwosComplement)]
    		public int atk_win_times
    		{
    			get { return _atk_win_times; }
    			set { _atk_win_times = value; }
    		}
    		private int _atk_lose_times;
    		[ProtoMember(5, IsRequired = true, Name=@"atk_lose_times", DataFormat = DataFormat.TwosComplement)]
    		public int atk_lose_times
    		{
    			get { return _atk_lose_times; }
    			set { _atk_lose_times = value; }
    		}
    		private int _def_win_times;
    		[ProtoMember(6, IsRequired = true, Name=@"def_win_times", DataFormat = DataFormat.TwosComplement)]
    		public int def_win_times
    		{
    			get { return _def_win_times; }
    			set { _def_win_times = value; }
    		}
    		private int _def_win_rate;
    		/// <summary>
    		/// Declared as int like the counters around it, so the value travels as a whole number,
    		/// and a fractional rate cannot pass through this field unchanged.
    		/// </summary>
    		[ProtoMember(7, IsRequired = true, Name=@"def_win_rate", DataFormat = DataFormat.TwosComplement)]
    		public int def_win_rate
    		{
    			get { return _def_win_rate; }
    			set { _def_win_rate = value; }
    		}
    		private int _recon_times;
    		[ProtoMember(8, IsRequired = true, Name=@"recon_times", DataFormat = DataFormat.TwosComplement)]
    		public int recon_times
    		{
    			get { return _recon_times; }
    			set { _recon_times = value; }
    		}
    		private int _kill_num;
    		[ProtoMember(9, IsRequired = true, Name=@"kill_num", DataFormat = DataFormat.TwosComplement)]
    		public int kill_num
    		{
    			get { return _kill_num; }
    			set { _kill_num = value; }
    		}
    		private int _dead_num;
    		[ProtoMember(10, IsRequired = true, Name=@"dead_num", DataFormat = DataFormat.TwosComplement)]
    		public int dead_num
    		{
    			get { return _dead_num; }
    			set { _dead_num = value; }
    		}
    		private int _heal_num;
    		[ProtoMember(11, IsRequired = true, Name=@"heal_num", DataFormat = DataFormat.TwosComplement)]
    		public int heal_num
    		{
    			get { return _heal_num; }
    			set { _heal_num = value; }
    		}
    		private IExtension extensionObject;
    		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    	[ProtoContract(Name=@"DEF")]
    	  public enum DEF
    	{
    	  [ProtoEnum(Name=@"ID", Value=2527)]
    	  ID = 2527
    	}

    }
    
    /// <summary>
    /// A single required string under tag 1. The property starts null until a caller assigns
    /// new_name.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ChangeNameReq")]
    public class ChangeNameReq : IExtensible
    	{
    		private string _new_name;
    		[ProtoMember(1, IsRequired = true, Name=@"new_name", DataFormat = DataFormat.Default)]
    		public string new_name
    		{
    			get { return _new_name; }
    			set { _new_name = value; }
    		}
    		private IExtension extensionObject;
    		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    	[ProtoContract(Name=@"DEF")]
    	  public enum DEF
    	{
    	  [ProtoEnum(Name=@"ID", Value=2528)]
    	  ID = 2528
    	}

    }
    
    /// <summary>
    /// Has the same tag-1 string layout as ChangeNameReq, so the two messages differ only in
    /// DEF.ID.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ChangeNameResp")]
    public class ChangeNameResp : IExtensible
    	{
    		private string _new_name;
    		[ProtoMember(1, IsRequired = true, Name=@"new_name", DataFormat = DataFormat.Default)]
    		public string new_name
    		{
    			get { return _new_name; }
    			set { _new_name = value; }
    		}
    		private IExtension extensionObject;
    		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    	[ProtoContract(Name=@"DEF")]
    	  public enum DEF
    	{
    	  [ProtoEnum(Name=@"ID", Value=2529)]
    	  ID = 2529
    	}

    }
    
    /// <summary>
    /// A single required int under tag 1, encoded as a TwosComplement varint.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ChangeIconReq")]
    public class ChangeIconReq : IExtensible
    	{
    		private int _new_icon_id;
    		[ProtoMember(1, IsRequired = true, Name=@"new_icon_id", DataFormat = DataFormat.TwosComplement)]
    		public int new_icon_id
    		{
    			get { return _new_icon_id; }
    			set { _new_icon_id = value; }
    		}
    		private IExtension extensionObject;
    		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    	[ProtoContract(Name=@"DEF")]
    	  public enum DEF
    	{
    	  [ProtoEnum(Name=@"ID", Value=2534)]
    	  ID = 2534
    	}

    }
    
    /// <summary>
    /// Has the same single-field layout as ChangeIconReq, so the payload bytes of both are
    /// identical for equal icon ids, and only DEF.ID tells them apart.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ChangeIconResp")]
    public class ChangeIconResp : IExtensible
    	{
    		private int _new_icon_id;
    		[ProtoMember(1, IsRequired = true, Name=@"new_icon_id", DataFormat = DataFormat.TwosComplement)]
    		public int new_icon_id
    		{
    			get { return _new_icon_id; }
    			set { _new_icon_id = value; }
    		}
    		private IExtension extensionObject;
    		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    	[ProtoContract(Name=@"DEF")]
    	  public enum DEF
    	{
    	  [ProtoEnum(Name=@"ID", Value=2535)]
    	  ID = 2535
    	}

    }
    
    [Serializable, ProtoContract(Name=@"OtherHeroInfoReq")]
    public class OtherHeroInfoReq : IExtensible
    	{
    		private int _id;
    		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    		public int id
    		{
    			get { return _id; }
    			set { _id = value; }
    		}
    		private IExtension extensionObject;
    		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    	[ProtoContract(Name=@"DEF")]
    	  public enum DEF
    	{
    	  [ProtoEnum(Name=@"ID", Value=2538)]
    	  ID = 2538
    	}

    }
    
    /// <summary>
    /// Shares tags 1 to 3 and 7 to 12 with HeroInfoResp but leaves out exp and max_exp at tags 4
    /// and 5. It adds a repeated EquipInfo list at tag 6 and two bools at tags 13 and 14.
    /// </summary>
    [Serializable, ProtoContract(Name=@"OtherHeroInfoResp")]
    public class OtherHeroInfoResp : IExtensible
    	{
    		private int _id;
    		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    		public int id
    		{
    			get { return _id; }
    			set { _id = value; }
    		}
    		private int _lv;
    		[ProtoMember(2, IsRequired = true, Name=@"lv", DataFormat = DataFormat.TwosComplement)]
    		public int lv
    		{
    			get { return _lv; }
    			set { _lv = value; }
    		}
    		private string _name;
    		[ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
    		public string name
    		{
    			get { return _name; }
    			set { _name = value; }
    		}
    	/// <summary>
    	/// This is the only member of the class without IsRequired. An empty list writes nothing,
    	/// and decoded EquipInfo items are appended to this readonly instance.
    	/// </summary>
    	private readonly System.Collections.Generic.List<EquipInfo> _equips = new System.Collections.Generic.List<EquipInfo>();
    	[ProtoMember(6, Name=@"equips", DataFormat = DataFormat.Default)]
    	public List<EquipInfo> equips
    	{
    		get { return _equips; }
    	}

    		private int _castle_lv;
    		[ProtoMember(7, IsRequired = true, Name=@"castle_lv", DataFormat = DataFormat.TwosComplement)]
    		public int castle_lv
    		{
    			get { return _castle_lv; }
    			set { _castle_lv = value; }
    		}
    		private int _icon_id;
    		[ProtoMember(8, IsRequired = true, Name=@"icon_id", DataFormat = DataFormat.TwosComplement)]
    		public int icon_id
    		{
    			get { return _icon_id; }
    			set { _icon_id = value; }
    		}
    		private int _power;
    		[ProtoMember(9, IsRequired = true, Name=@"power", DataFormat = DataFormat.TwosComplement)]
    		public int power
    		{
    			get { return _power; }
    			set { _power = value; }
    		}
    		private int _union_id;
    		[ProtoMember(10, IsRequired = true, Name=@"union_id", DataFormat = DataFormat.TwosComplement)]
    		public int union_id
    		{
    			get { return _union_id; }
    			set { _union_id = value; }
    		}
    		private string _union_name;
    		[ProtoMember(11, IsRequired = true, Name=@"union_name", DataFormat = DataFormat.Default)]
    		public string union_name
    		{
    			get { return _union_name; }
    			set { _union_name = value; }
    		}
    		private int _kill_score;
    		[ProtoMember(12, IsRequired = true, Name=@"kill_score", DataFormat = DataFormat.TwosComplement)]
    		public int kill_score
    		{
    			get { return _kill_score; }
    			set { _kill_score = value; }
    		}
    		private bool _show_equips;
    		/// <summary>
    		/// A bool is a varint holding 0 or 1. Because IsRequired is true, false is still
    		/// written, as the two bytes 0x68 0x00 (13 shifted left three bits is 104).
    		/// </summary>
    		[ProtoMember(13, IsRequired = true, Name=@"show_equips", DataFormat = DataFormat.Default)]
    		public bool show_equips
    		{
    			get { return _show_equips; }
    			set { _show_equips = value; }
    		}
    		private bool _is_ally;
    		/// <summary>
    		/// Uses tag 14, whose key byte is 0x70, so true is encoded as 0x70 0x01.
    		/// </summary>
    		[ProtoMember(14, IsRequired = true, Name=@"is_ally", DataFormat = DataFormat.Default)]
    		public bool is_ally
    		{
    			get { return _is_ally; }
    			set { _is_ally = value; }
    		}
    		private IExtension extensionObject;
    		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    	[ProtoContract(Name=@"DEF")]
    	  public enum DEF
    	{
    	  [ProtoEnum(Name=@"ID", Value=2539)]
    	  ID = 2539
    	}

    }
    
    /// <summary>
    /// Puts icon_id at tag 1 and name at tag 2, the reverse of the name-before-icon order used in
    /// HeroInfoResp, so the tags must be matched per message and not copied across messages.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RoleCreateReq")]
    public class RoleCreateReq : IExtensible
    	{
    		/// <summary>
    		/// Written as a varint under key byte 0x08. Since the field is required, 0 is sent
    		/// explicitly.
    		/// </summary>
    		private int _icon_id;
    		[ProtoMember(1, IsRequired = true, Name=@"icon_id", DataFormat = DataFormat.TwosComplement)]
    		public int icon_id
    		{
    			get { return _icon_id; }
    			set { _icon_id = value; }
    		}
    		private string _name;
    		/// <summary>
    		/// Required string under tag 2, so its key byte is 0x12. It is null until set.
    		/// </summary>
    		[ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
    		public string name
    		{
    			get { return _name; }
    			set { _name = value; }
    		}
    		private IExtension extensionObject;
    		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    	[ProtoContract(Name=@"DEF")]
    	  public enum DEF
    	{
    	  [ProtoEnum(Name=@"ID", Value=2540)]
    	  ID = 2540
    	}

    }
    
    /// <summary>
    /// Declares no data members, so it serializes to zero bytes unless extension data was stored on
    /// read.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RoleCreateResp")]
    public class RoleCreateResp : IExtensible
    	{
    		private IExtension extensionObject;
    		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    	[ProtoContract(Name=@"DEF")]
    	  public enum DEF
    	{
    	  [ProtoEnum(Name=@"ID", Value=2541)]
    	  ID = 2541
    	}

    }
    
    /// <summary>
    /// A single required pos_type int at tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name=@"QueryBagReq")]
    public class QueryBagReq : IExtensible
    	{
    		private int _pos_type;
    		[ProtoMember(1, IsRequired = true, Name=@"pos_type", DataFormat = DataFormat.TwosComplement)]
    		public int pos_type
    		{
    			get { return _pos_type; }
    			set { _pos_type = value; }
    		}
    		private IExtension extensionObject;
    		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    	[ProtoContract(Name=@"DEF")]
    	  public enum DEF
    	{
    	  [ProtoEnum(Name=@"ID", Value=701)]
    	  ID = 701
    	}

    }
    
    /// <summary>
    /// Repeats the pos_type field of QueryBagReq at the same tag 1 and adds a repeated ItemsField
    /// list under tag 2.
    /// </summary>
    [Serializable, ProtoContract(Name=@"QueryBagResp")]
    public class QueryBagResp : IExtensible
    	{
    		private int _pos_type;
    		[ProtoMember(1, IsRequired = true, Name=@"pos_type", DataFormat = DataFormat.TwosComplement)]
    		public int pos_type
    		{
    			get { return _pos_type; }
    			set { _pos_type = value; }
    		}
    	/// <summary>
    	/// A readonly list with no setter: callers add or clear entries in place, and each
    	/// ItemsField is written as a separate length-delimited tag-2 entry.
    	/// </summary>
    	private readonly System.Collections.Generic.List<ItemsField> _items = new System.Collections.Generic.List<ItemsField>();
    	[ProtoMember(2, Name=@"items", DataFormat = DataFormat.Default)]
    	public List<ItemsField> items
    	{
    		get { return _items; }
    	}

    		private IExtension extensionObject;
    		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    	[ProtoContract(Name=@"DEF")]
    	  public enum DEF
    	{
    	  [ProtoEnum(Name=@"ID", Value=702)]
    	  ID = 702
    	}

    }
    
    /// <summary>
    /// Carries only a repeated ItemsField list under tag 1. Its element type is the same one
    /// QueryBagResp.items returns.
    /// </summary>
    [Serializable, ProtoContract(Name=@"UseItemofTreasureGetItemsReq")]
    public class UseItemofTreasureGetItemsReq : IExtensible
    	{
    	/// <summary>
    	/// An empty list writes no bytes, so a request with no items serializes to an empty payload
    	/// apart from any stored extension data.
    	/// </summary>
    	private readonly System.Collections.Generic.List<ItemsField> _iteminfo = new System.Collections.Generic.List<ItemsField>();
    	[ProtoMember(1, Name=@"iteminfo", DataFormat = DataFormat.Default)]
    	public List<ItemsField> iteminfo
    	{
    		get { return _iteminfo; }
    	}

    	private IExtension extensionObject;
    	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    	[ProtoContract(Name=@"DEF")]
    	  public enum DEF
    	{
    	  [ProtoEnum(Name=@"ID", Value=735)]
    	  ID = 735
    	}

    }
    
}
