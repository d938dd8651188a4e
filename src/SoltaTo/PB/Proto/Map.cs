/*
 * Defines the map-related protobuf-net messages. Position is the coordinate pair nested in most of
 * the others, and WalkLine and ArmyLine each describe a line between two positions. MapEvent,
 * MapEntity, MapTerritory, MarchQueue and BuildPeopleInfo carry further map state. Nested messages
 * are written length-prefixed inside their parent, and repeated fields are get-only lists that the
 * deserializer fills in place. Optional members are skipped on write when they equal their
 * DefaultValue, which each such field's initial value matches.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;
namespace SoltaTo.PB.Proto
{
	/// <summary>
	/// Both coordinates are required, so even (0, 0) is written. x = 5, y = 7 encodes as four bytes
	/// (08 05 10 07), x = 200 needs a two-byte varint, and a negative coordinate costs ten bytes on
	/// its own.
	/// </summary>
	[Serializable, ProtoContract(Name=@"Position")]
	public class Position : IExtensible
	{
		private int _x;
        [ProtoMember(1, IsRequired = true, Name=@"x", DataFormat = DataFormat.TwosComplement)]
		public int x
		{
			get { return _x; }
			set { _x = value; }
		}
		private int _y;
        [ProtoMember(2, IsRequired = true, Name=@"y", DataFormat = DataFormat.TwosComplement)]
		public int y
		{
			get { return _y; }
			set { _y = value; }
		}
		/// <summary>
		/// Unknown tags read into a Position are kept here and written back, so a round trip does
		/// not drop them.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Each endpoint is a nested Position written as key byte 0x0A or 0x12, then a length, then the
	/// Position's own bytes; with the four-byte example above, from_pos costs six bytes.
	/// </summary>
	[Serializable, ProtoContract(Name=@"WalkLine")]
	public class WalkLine : IExtensible
	{
		/// <summary>
		/// Both position fields start null and nothing in this class creates a Position, so a new
		/// WalkLine has no endpoints until they are assigned.
		/// </summary>
		private Position _from_pos;
        [ProtoMember(1, IsRequired = true, Name=@"from_pos", DataFormat = DataFormat.Default)]
		public Position from_pos
		{
			get { return _from_pos; }
			set { _from_pos = value; }
		}
		private Position _to_pos;
        [ProtoMember(2, IsRequired = true, Name=@"to_pos", DataFormat = DataFormat.Default)]
		public Position to_pos
		{
			get { return _to_pos; }
			set { _to_pos = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
	/// <summary>
	/// Besides the two endpoints, this line carries an optional id, a required LineProgress, the
	/// owning player, soldier lists and a pet. Its client_action is required, whereas MarchQueue
	/// treats its own client_action as optional.
	/// </summary>
	[Serializable, ProtoContract(Name=@"ArmyLine")]
	public class ArmyLine : IExtensible
	{
		private int _id;
        /// <summary>
        /// The DefaultValue matches the field's initial 0, so an id of 0 is never written and a
        /// missing id reads back as 0.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private Position _from_pos;
        [ProtoMember(2, IsRequired = true, Name=@"from_pos", DataFormat = DataFormat.Default)]
		public Position from_pos
		{
			get { return _from_pos; }
			set { _from_pos = value; }
		}
		private Position _to_pos;
        [ProtoMember(3, IsRequired = true, Name=@"to_pos", DataFormat = DataFormat.Default)]
		public Position to_pos
		{
			get { return _to_pos; }
			set { _to_pos = value; }
		}
		private LineProgress _progress;
        [ProtoMember(4, IsRequired = true, Name=@"progress", DataFormat = DataFormat.Default)]
		public LineProgress progress
		{
			get { return _progress; }
			set { _progress = value; }
		}
		private BitPlayer _owner = null;
        [DefaultValue(null)]
        [ProtoMember(5, IsRequired = false, Name=@"owner", DataFormat = DataFormat.Default)]
		public BitPlayer owner
		{
			get { return _owner; }
			set { _owner = value; }
		}
		/// <summary>
		/// Repeated field: the list is created with the object and has no setter, so it is never
		/// null and the deserializer appends each incoming element to it. An empty list writes
		/// nothing.
		/// </summary>
		private readonly List<SoldierInfo> _soldiers = new List<SoldierInfo>();
        [ProtoMember(6, Name=@"soldiers", DataFormat = DataFormat.Default)]
		public List<SoldierInfo> soldiers
		{
			get { return _soldiers; }
		}
		private int _client_action;
        [ProtoMember(7, IsRequired = true, Name=@"client_action", DataFormat = DataFormat.TwosComplement)]
		public int client_action
		{
			get { return _client_action; }
			set { _client_action = value; }
		}
		/// <summary>
		/// hurt_soldiers follows the same get-only list pattern under its own tag 8, so the two
		/// lists stay separate on the wire even though both hold SoldierInfo.
		/// </summary>
		private readonly List<SoldierInfo> _hurt_soldiers = new List<SoldierInfo>();
        [ProtoMember(8, Name=@"hurt_soldiers", DataFormat = DataFormat.Default)]
		public List<SoldierInfo> hurt_soldiers
		{
			get { return _hurt_soldiers; }
		}
		/// <summary>
		/// is_back is written only when true; false matches the DefaultValue and is skipped.
		/// </summary>
		private bool _is_back = false;
        [DefaultValue(false)]
        [ProtoMember(9, IsRequired = false, Name=@"is_back", DataFormat = DataFormat.Default)]
		public bool is_back
		{
			get { return _is_back; }
			set { _is_back = value; }
		}
		/// <summary>
		/// A null pet is skipped on write and stays null when the field is absent.
		/// </summary>
		private PetInfo _pet = null;
        [DefaultValue(null)]
        [ProtoMember(10, IsRequired = false, Name=@"pet", DataFormat = DataFormat.Default)]
		public PetInfo pet
		{
			get { return _pet; }
			set { _pet = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  /// <summary>
  /// The type is written as the varint of its enum number, 1 to 3. The enum has no member for 0, so
  /// a fresh MapEvent holds the unnamed value 0 until type is set.
  /// </summary>
  [Serializable, ProtoContract(Name=@"MapEvent")]
	public class MapEvent : IExtensible
	{
		private MapEvent.MapEventType _type;
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		public MapEvent.MapEventType type
		{
			get { return _type; }
			set { _type = value; }
		}
		private Position _pos;
        [ProtoMember(2, IsRequired = true, Name=@"pos", DataFormat = DataFormat.Default)]
		public Position pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		private int _time;
        [ProtoMember(3, IsRequired = true, Name=@"time", DataFormat = DataFormat.TwosComplement)]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		private int _src_id;
        [ProtoMember(4, IsRequired = true, Name=@"src_id", DataFormat = DataFormat.TwosComplement)]
		public int src_id
		{
			get { return _src_id; }
			set { _src_id = value; }
		}
		private int _dest_id;
        [ProtoMember(5, IsRequired = true, Name=@"dest_id", DataFormat = DataFormat.TwosComplement)]
		public int dest_id
		{
			get { return _dest_id; }
			set { _dest_id = value; }
		}
		/// <summary>
		/// win_index is the only optional field here; 0 is skipped on write and a missing value
		/// reads as 0.
		/// </summary>
		private int _win_index;
        [DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name=@"win_index", DataFormat = DataFormat.TwosComplement)]
		public int win_index
		{
			get { return _win_index; }
			set { _win_index = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Each ProtoEnum value equals its C# value, so the number on the wire and the number in
        /// code are the same. Changing one without the other would make stored or received numbers
        /// decode to a different member.
        /// </summary>
        [ProtoContract(Name=@"MapEventType")]
        public enum MapEventType
        {
            [ProtoEnum(Name=@"FIGHTING", Value=1)]
            FIGHTING = 1,
            [ProtoEnum(Name=@"ENTER", Value=2)]
            ENTER = 2,
            [ProtoEnum(Name=@"QUIT", Value=3)]
            QUIT = 3
        }

    }
  
	/// <summary>
	/// id, type, cfg_id and pos are required. owner, pp and acplayer are optional and are skipped
	/// at their defaults of null or 0, and state_pairs is a repeated list of AttrKV.
	/// </summary>
	[Serializable, ProtoContract(Name=@"MapEntity")]
	public class MapEntity : IExtensible
	{
		private int _id;
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _type;
        [ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _cfg_id;
        [ProtoMember(3, IsRequired = true, Name=@"cfg_id", DataFormat = DataFormat.TwosComplement)]
		public int cfg_id
		{
			get { return _cfg_id; }
			set { _cfg_id = value; }
		}
		private Position _pos;
        [ProtoMember(4, IsRequired = true, Name=@"pos", DataFormat = DataFormat.Default)]
		public Position pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		private BitPlayer _owner = null;
        [DefaultValue(null)]
        [ProtoMember(5, IsRequired = false, Name=@"owner", DataFormat = DataFormat.Default)]
		public BitPlayer owner
		{
			get { return _owner; }
			set { _owner = value; }
		}
		/// <summary>
		/// Like the ArmyLine lists, state_pairs is get-only and filled in place. Each AttrKV is its
		/// own length-prefixed entry under tag 6, and their order is preserved.
		/// </summary>
		private readonly List<AttrKV> _state_pairs = new List<AttrKV>();
        [ProtoMember(6, Name=@"state_pairs", DataFormat = DataFormat.Default)]
		public List<AttrKV> state_pairs
		{
			get { return _state_pairs; }
		}
		private int _pp;
        [DefaultValue(default(int))]
        [ProtoMember(7, IsRequired = false, Name=@"pp", DataFormat = DataFormat.TwosComplement)]
		public int pp
		{
			get { return _pp; }
			set { _pp = value; }
		}
		/// <summary>
		/// owner and acplayer are both BitPlayer values, kept under separate tags 5 and 8; either
		/// may be null, which skips its field.
		/// </summary>
		private BitPlayer _acplayer = null;
        [DefaultValue(null)]
        [ProtoMember(8, IsRequired = false, Name=@"acplayer", DataFormat = DataFormat.Default)]
		public BitPlayer acplayer
		{
			get { return _acplayer; }
			set { _acplayer = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Every field here is required, including owner, which is optional in ArmyLine, MapEntity and
  /// MarchQueue. The three Position fields are each written as a nested message.
  /// </summary>
  [Serializable, ProtoContract(Name=@"MapTerritory")]
	public class MapTerritory : IExtensible
	{
		private int _id;
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private Position _center;
        [ProtoMember(2, IsRequired = true, Name=@"center", DataFormat = DataFormat.Default)]
		public Position center
		{
			get { return _center; }
			set { _center = value; }
		}
		private Position _ltpos;
        [ProtoMember(3, IsRequired = true, Name=@"ltpos", DataFormat = DataFormat.Default)]
		public Position ltpos
		{
			get { return _ltpos; }
			set { _ltpos = value; }
		}
		private Position _rbpos;
        [ProtoMember(4, IsRequired = true, Name=@"rbpos", DataFormat = DataFormat.Default)]
		public Position rbpos
		{
			get { return _rbpos; }
			set { _rbpos = value; }
		}
		/// <summary>
		/// owner has no initializer, so it starts null; unlike the other owner fields it has no
		/// DefaultValue.
		/// </summary>
		private BitPlayer _owner;
        [ProtoMember(5, IsRequired = true, Name=@"owner", DataFormat = DataFormat.Default)]
		public BitPlayer owner
		{
			get { return _owner; }
			set { _owner = value; }
		}
		private int _level;
        [ProtoMember(6, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	/// <summary>
	/// Pairs a LineProgress with a single Position, plus a destination type and id. client_action
	/// is optional here and skipped when 0, while ArmyLine always writes its client_action.
	/// </summary>
	[Serializable, ProtoContract(Name=@"MarchQueue")]
	public class MarchQueue : IExtensible
	{
		private int _id;
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _type;
        [ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _dest_type;
        [ProtoMember(3, IsRequired = true, Name=@"dest_type", DataFormat = DataFormat.TwosComplement)]
		public int dest_type
		{
			get { return _dest_type; }
			set { _dest_type = value; }
		}
		private int _dest_id;
        [ProtoMember(4, IsRequired = true, Name=@"dest_id", DataFormat = DataFormat.TwosComplement)]
		public int dest_id
		{
			get { return _dest_id; }
			set { _dest_id = value; }
		}
		private LineProgress _progress;
        [ProtoMember(5, IsRequired = true, Name=@"progress", DataFormat = DataFormat.Default)]
		public LineProgress progress
		{
			get { return _progress; }
			set { _progress = value; }
		}
		private Position _pos;
        [ProtoMember(6, IsRequired = true, Name=@"pos", DataFormat = DataFormat.Default)]
		public Position pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		private int _client_action;
        [DefaultValue(default(int))]
        [ProtoMember(7, IsRequired = false, Name=@"client_action", DataFormat = DataFormat.TwosComplement)]
		public int client_action
		{
			get { return _client_action; }
			set { _client_action = value; }
		}
		private BitPlayer _owner = null;
        [DefaultValue(null)]
        [ProtoMember(8, IsRequired = false, Name=@"owner", DataFormat = DataFormat.Default)]
		public BitPlayer owner
		{
			get { return _owner; }
			set { _owner = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
	/// <summary>
	/// Three required fields; next_active_time is a Progress message, a different type from the
	/// LineProgress used by ArmyLine and MarchQueue.
	/// </summary>
	[Serializable, ProtoContract(Name=@"BuildPeopleInfo")]
	public class BuildPeopleInfo : IExtensible
	{
		private int _id;
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _num;
        [ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = DataFormat.TwosComplement)]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}
		private Progress _next_active_time;
        [ProtoMember(3, IsRequired = true, Name=@"next_active_time", DataFormat = DataFormat.Default)]
		public Progress next_active_time
		{
			get { return _next_active_time; }
			set { _next_active_time = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
