/*
 * Declares protobuf-net message contracts for game state exchanged as Protocol Buffers: buildings
 * and their resource timers, role resources and buffs, building output, soldiers, tasks, heroes
 * and monsters. Each class pairs private backing fields with ProtoMember-tagged properties, and
 * protobuf-net reads and writes them by field number, not by name or declaration order. Fields
 * marked IsRequired = true are always written, even at zero. Optional fields whose value equals
 * their DefaultValue are skipped. Each class also keeps an extension object so fields it does not
 * declare survive a decode and re-encode.
 */
namespace SoltaTo.PB.Proto {
  /// <summary>
  /// BuildInfo carries one building's identity, placement, state and optional progress records; it
  /// also contains the nested BuildState enum declared further down.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuildInfo")]
  public class BuildInfo : global::ProtoBuf.IExtensible {
    public BuildInfo() {}
    
    private int _id = default(int);
    /// <summary>
    /// Required, so protobuf-net writes this field even when id is 0, unlike the optional fields
    /// below that carry a DefaultValue.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }

    private int _config_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int config_id {
      get { return _config_id; }
      set { _config_id = value; }
    }

    private int _build_position = default(int);
    /// <summary>
    /// TwosComplement means a plain varint: build_position 5 goes out as tag byte 0x18 (field 3,
    /// wire type 0) followed by 0x05, while any negative value takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"build_position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int build_position {
      get { return _build_position; }
      set { _build_position = value; }
    }
    
    /// <summary>
    /// Starts at NONE_BUILD_STATE (0), so a fresh instance serializes state 0 because the field is
    /// required.
    /// </summary>
    private SoltaTo.PB.Proto.BuildInfo.BuildState _build_state = SoltaTo.PB.Proto.BuildInfo.BuildState.NONE_BUILD_STATE;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"build_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SoltaTo.PB.Proto.BuildInfo.BuildState build_state {
      get { return _build_state; }
      set { _build_state = value; }
    }

    private SoltaTo.PB.Proto.Progress _building_progress = null;
    /// <summary>
    /// Optional message field: with DefaultValue(null), a null Progress is not written, and
    /// decoding a message without field 5 leaves it null, so readers must check before use.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"building_progress", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SoltaTo.PB.Proto.Progress building_progress {
      get { return _building_progress; }
      set { _building_progress = value; }
    }

    private SoltaTo.PB.Proto.Progress _working_progress = null;
    /// <summary>
    /// Same optional handling as building_progress, on field 6; the two progress records are
    /// independent and either, both or neither may be set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"working_progress", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SoltaTo.PB.Proto.Progress working_progress {
      get { return _working_progress; }
      set { _working_progress = value; }
    }
    
    /// <summary>
    /// Readonly with a getter only, so protobuf-net adds decoded AttrKV items to this same list
    /// instead of replacing it; decoding into an instance that already holds entries appends to
    /// them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SoltaTo.PB.Proto.AttrKV> _attrs = new global::System.Collections.Generic.List<SoltaTo.PB.Proto.AttrKV>();
    [global::ProtoBuf.ProtoMember(7, Name=@"attrs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SoltaTo.PB.Proto.AttrKV> attrs {
      get { return _attrs; }
    }
  
    private int _worker_num = default(int);
    /// <summary>
    /// Optional with a default of 0, so a worker_num of 0 is not written and an absent field
    /// decodes as 0; the two cases cannot be told apart.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"worker_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int worker_num {
      get { return _worker_num; }
      set { _worker_num = value; }
    }

    /// <summary>
    /// No initializer, but an int field starts at 0, which matches the DefaultValue, so zero is
    /// omitted on write just like worker_num.
    /// </summary>
    private int _produce_cfg_id;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"produce_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int produce_cfg_id
    {
      get { return _produce_cfg_id; }
      set { _produce_cfg_id = value; }
    }

    private bool _is_locked;
    /// <summary>
    /// Required bool with Default format, written as a varint 0 or 1 every time, including when
    /// false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"is_locked", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_locked
    {
      get { return _is_locked; }
      set { _is_locked = value; }
    }

   
  /// <summary>
  /// Although indented like a sibling type, this enum sits inside BuildInfo's braces, which is why
  /// build_state refers to it as BuildInfo.BuildState.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuildState")]
  public enum BuildState {
          
    [global::ProtoBuf.ProtoEnum(Name=@"NONE_BUILD_STATE", Value=0)]
    NONE_BUILD_STATE = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"BUILDING", Value=1)]
    BUILDING = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"DISMANTLING", Value=2)]
    DISMANTLING = 2,
    /// <summary>
    /// The numbers jump from 2 to 4 and then to 8, so the valid values are 0, 1, 2, 4 and 8, and
    /// code that steps through states by adding one would land on values with no member.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"PRODUCING", Value=4)]
    PRODUCING = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"HARVEST", Value=8)]
    HARVEST = 8
  }
  
    /// <summary>
    /// Holds fields read from the wire that this class does not declare; GetExtensionObject creates
    /// it only when createIfMissing is true, and protobuf-net writes its contents back out on the
    /// next serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// BuildResInfo links a building and a user to a start time and a buff window, all as 32-bit
  /// integers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuildResInfo")]
  public class BuildResInfo : global::ProtoBuf.IExtensible {
    public BuildResInfo() {}
    
    private int _id = default(int);
    /// <summary>
    /// Unlike BuildInfo.id, this id is optional with default 0, so an id of 0 is omitted and the
    /// other five fields are the required ones.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id {
      get { return _id; }
      set { _id = value; }
    }

    private int _build_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"build_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int build_id {
      get { return _build_id; }
      set { _build_id = value; }
    }

    private int _user_id = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int user_id {
      get { return _user_id; }
      set { _user_id = value; }
    }

    private int _start_time = default(int);
    /// <summary>
    /// Stored as a signed 32-bit varint; nothing here converts it or checks it against the buff
    /// times.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int start_time {
      get { return _start_time; }
      set { _start_time = value; }
    }

    private int _buff_start_time;
    /// <summary>
    /// No initializer; the required flag makes protobuf-net write 0 here when unset. Nothing in
    /// this class requires buff_start_time to be less than or equal to buff_end_time.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"buff_start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buff_start_time
    {
      get { return _buff_start_time; }
      set { _buff_start_time = value; }
    }

    private int _buff_end_time;
    /// <summary>
    /// Required like buff_start_time; the pair is written even when both are 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"buff_end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buff_end_time
    {
      get { return _buff_end_time; }
      set { _buff_end_time = value; }
    }
    /// <summary>
    /// Keeps undeclared wire fields for round trips, as in BuildInfo.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// RoleResInfo holds a role's resource balances and totals; every field is optional with default
  /// 0, so an all-zero instance encodes to an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleResInfo")]
  public class RoleResInfo : global::ProtoBuf.IExtensible {
    public RoleResInfo() {}
    
    private long _food = default(long);
    /// <summary>
    /// The first five balances are 64-bit longs; zero values are skipped on write and absent values
    /// decode as zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"food", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long food {
      get { return _food; }
      set { _food = value; }
    }

    private long _wood = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"wood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long wood {
      get { return _wood; }
      set { _wood = value; }
    }

    private long _iron = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iron", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long iron {
      get { return _iron; }
      set { _iron = value; }
    }

    private long _silver = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long silver {
      get { return _silver; }
      set { _silver = value; }
    }

    private long _steel = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"steel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long steel {
      get { return _steel; }
      set { _steel = value; }
    }

    private int _copper_coin = default(int);
    /// <summary>
    /// From here on the balances are 32-bit ints. On the wire int32 and int64 are both varints, so
    /// widening one of these to long keeps existing encoded data readable.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"copper_coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int copper_coin {
      get { return _copper_coin; }
      set { _copper_coin = value; }
    }

    private int _dragon_coin = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"dragon_coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dragon_coin {
      get { return _dragon_coin; }
      set { _dragon_coin = value; }
    }

    private int _gold_coin = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"gold_coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gold_coin {
      get { return _gold_coin; }
      set { _gold_coin = value; }
    }

    private int _allie_offer = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"allie_offer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int allie_offer {
      get { return _allie_offer; }
      set { _allie_offer = value; }
    }

    private int _prestige = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"prestige", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int prestige {
      get { return _prestige; }
      set { _prestige = value; }
    }

    private int _residue_people = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"residue_people", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int residue_people {
      get { return _residue_people; }
      set { _residue_people = value; }
    }

    private int _res_total = default(int);
    /// <summary>
    /// res_total and soldier_total are stored values, not sums; nothing here derives them from the
    /// balances above, so they can disagree with those fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"res_total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int res_total {
      get { return _res_total; }
      set { _res_total = value; }
    }

    private int _soldier_total = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"soldier_total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int soldier_total {
      get { return _soldier_total; }
      set { _soldier_total = value; }
    }
    /// <summary>
    /// Keeps undeclared wire fields for round trips.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// RoleBuffInfo has a single required int, written even when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleBuffInfo")]
  public class RoleBuffInfo : global::ProtoBuf.IExtensible {
    public RoleBuffInfo() {}
    
    private int _employ_worker_last_time = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"employ_worker_last_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int employ_worker_last_time {
      get { return _employ_worker_last_time; }
      set { _employ_worker_last_time = value; }
    }
    /// <summary>
    /// Keeps undeclared wire fields for round trips.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// BuildOutPutRes repeats the first four resource names of RoleResInfo with the same field
  /// numbers, but all are required, so all five fields are always written, zeros included.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuildOutPutRes")]
  public class BuildOutPutRes : global::ProtoBuf.IExtensible {
    public BuildOutPutRes() {}
    
    private long _food = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"food", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long food {
      get { return _food; }
      set { _food = value; }
    }

    private long _wood = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"wood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long wood {
      get { return _wood; }
      set { _wood = value; }
    }

    private long _iron = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"iron", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long iron {
      get { return _iron; }
      set { _iron = value; }
    }

    private long _silver = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long silver {
      get { return _silver; }
      set { _silver = value; }
    }

    private int _build_id = default(int);
    /// <summary>
    /// build_id is field 5 here but field 2 in BuildResInfo; field numbers are local to each
    /// message, so matching names across classes say nothing about matching numbers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"build_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int build_id {
      get { return _build_id; }
      set { _build_id = value; }
    }
    /// <summary>
    /// Keeps undeclared wire fields for round trips.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// SoldierInfo describes a stack of soldiers of one config with a count, a location state and an
  /// optional army.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SoldierInfo")]
  public class SoldierInfo : global::ProtoBuf.IExtensible {
    public SoldierInfo() {}
    
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }

    private int _cfg_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cfg_id {
      get { return _cfg_id; }
      set { _cfg_id = value; }
    }

    private int _num = default(int);
    /// <summary>
    /// num is a signed int with no lower bound enforced here, and a negative count would take ten
    /// bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num {
      get { return _num; }
      set { _num = value; }
    }
    
    /// <summary>
    /// Defaults to FLAG (0) and is required, so an unset state is sent as 0.
    /// </summary>
    private SoltaTo.PB.Proto.SoldierInfo.Soldier_State _soldier_state = SoltaTo.PB.Proto.SoldierInfo.Soldier_State.FLAG;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"soldier_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SoltaTo.PB.Proto.SoldierInfo.Soldier_State soldier_state {
      get { return _soldier_state; }
      set { _soldier_state = value; }
    }

    private int _army_id = default(int);
    /// <summary>
    /// Optional with default 0, so army_id 0 is not written; a soldier with no army and one whose
    /// army id is 0 look the same to the reader.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"army_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int army_id {
      get { return _army_id; }
      set { _army_id = value; }
    }
  
  /// <summary>
  /// Nested inside SoldierInfo despite the indentation, hence the SoldierInfo.Soldier_State type
  /// name on soldier_state; its values run 0 to 2 with no gaps.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Soldier_State")]
  public enum Soldier_State {
            
    [global::ProtoBuf.ProtoEnum(Name=@"FLAG", Value=0)]
    FLAG = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"HOSPITAL", Value=1)]
    HOSPITAL = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"BATTLE", Value=2)]
    BATTLE = 2
  }
  
    /// <summary>
    /// Keeps undeclared wire fields for round trips.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// This class is named Task, so files that also import System.Threading.Tasks must qualify one of
  /// the two names.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Task")]
  public class Task : global::ProtoBuf.IExtensible {
    public Task() {}
    
    private int _cfg_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cfg_id {
      get { return _cfg_id; }
      set { _cfg_id = value; }
    }

    private int _times = default(int);
    /// <summary>
    /// times and max_times are both required and independent; nothing here caps times at max_times
    /// or moves state to FINISHED when they meet.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int times {
      get { return _times; }
      set { _times = value; }
    }

    private int _max_times = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"max_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int max_times {
      get { return _max_times; }
      set { _max_times = value; }
    }
    
    /// <summary>
    /// Defaults to ACTIVE (0), so a new task is encoded as active unless state is set.
    /// </summary>
    private SoltaTo.PB.Proto.Task.TaskState _state = SoltaTo.PB.Proto.Task.TaskState.ACTIVE;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SoltaTo.PB.Proto.Task.TaskState state {
      get { return _state; }
      set { _state = value; }
    }
  
  /// <summary>
  /// Nested inside Task, referenced as Task.TaskState; ACTIVE is 0 and FINISHED is 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaskState")]
  public enum TaskState {
            
    [global::ProtoBuf.ProtoEnum(Name=@"ACTIVE", Value=0)]
    ACTIVE = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"FINISHED", Value=1)]
    FINISHED = 1
  }
  
    /// <summary>
    /// Keeps undeclared wire fields for round trips.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// HeroInfo holds a hero's display data, progress counters and the group fields gid and gname;
  /// every field is required.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroInfo")]
  public class HeroInfo : global::ProtoBuf.IExtensible {
    public HeroInfo() {}
    
    /// <summary>
    /// The string fields name, icon and gname have no initializer, so they stay null on a fresh
    /// instance until assigned or decoded, while the int fields start at 0.
    /// </summary>
    private string _name;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }

    private string _icon;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon {
      get { return _icon; }
      set { _icon = value; }
    }

    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level {
      get { return _level; }
      set { _level = value; }
    }

    private int _exp = default(int);
    /// <summary>
    /// exp and max_exp, like sp and max_sp, are separate stored values; no check here keeps the
    /// current value at or below its maximum.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp {
      get { return _exp; }
      set { _exp = value; }
    }

    private int _max_exp = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"max_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int max_exp {
      get { return _max_exp; }
      set { _max_exp = value; }
    }

    private int _sp = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"sp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sp {
      get { return _sp; }
      set { _sp = value; }
    }

    private int _max_sp = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"max_sp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int max_sp {
      get { return _max_sp; }
      set { _max_sp = value; }
    }

    private int _gid = default(int);
    /// <summary>
    /// gid and gname are sent as separate required fields, and this class does not check that they
    /// belong together.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"gid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gid {
      get { return _gid; }
      set { _gid = value; }
    }

    private string _gname;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"gname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string gname {
      get { return _gname; }
      set { _gname = value; }
    }

    private int _power = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int power {
      get { return _power; }
      set { _power = value; }
    }

    private int _home_lv = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"home_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int home_lv {
      get { return _home_lv; }
      set { _home_lv = value; }
    }

    private int _kill_num = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"kill_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int kill_num {
      get { return _kill_num; }
      set { _kill_num = value; }
    }
    private int _dead_num;
    /// <summary>
    /// No initializer, so dead_num starts at 0 and, being required, is written as 0 when unset.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"dead_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dead_num
    {
      get { return _dead_num; }
      set { _dead_num = value; }
    }

    /// <summary>
    /// Keeps undeclared wire fields for round trips.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// MonsterInfo mixes location, fight counts and rouse data; only monster_id and user_id are
  /// required, and the rest are optional with zero or empty defaults.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MonsterInfo")]
  public class MonsterInfo : global::ProtoBuf.IExtensible {
    public MonsterInfo() {}
    
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id {
      get { return _id; }
      set { _id = value; }
    }

    private int _monster_id;
    /// <summary>
    /// Required and without an initializer: it starts at 0 and is written even then, while the
    /// optional id before it is skipped at 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"monster_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int monster_id
    {
      get { return _monster_id; }
      set { _monster_id = value; }
    }

    private int _where_x = default(int);
    /// <summary>
    /// where_x and where_y are optional, so a position of (0, 0) sends neither field and decodes
    /// back to (0, 0) from the defaults.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"where_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int where_x {
      get { return _where_x; }
      set { _where_x = value; }
    }

    private int _where_y = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"where_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int where_y {
      get { return _where_y; }
      set { _where_y = value; }
    }

    private int _fight_budui = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"fight_budui", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fight_budui {
      get { return _fight_budui; }
      set { _fight_budui = value; }
    }

    private int _all_fight_num = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"all_fight_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int all_fight_num {
      get { return _all_fight_num; }
      set { _all_fight_num = value; }
    }

    private int _fight_wounded = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"fight_wounded", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fight_wounded {
      get { return _fight_wounded; }
      set { _fight_wounded = value; }
    }

    private int _fight_goodnum = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"fight_goodnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fight_goodnum {
      get { return _fight_goodnum; }
      set { _fight_goodnum = value; }
    }

    private int _rouse_type = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"rouse_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rouse_type {
      get { return _rouse_type; }
      set { _rouse_type = value; }
    }

    private int _rouse_num = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"rouse_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rouse_num {
      get { return _rouse_num; }
      set { _rouse_num = value; }
    }

    private int _user_id = default(int);
    /// <summary>
    /// Field 11 is required, so it is written even when user_id is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int user_id {
      get { return _user_id; }
      set { _user_id = value; }
    }

    private string _rouse_str = "";
    /// <summary>
    /// Declared before fields 12 and 13 but numbered 14; protobuf-net matches by number, so the
    /// place in the source file has no effect on the wire. The initializer and DefaultValue agree,
    /// so an unchanged value is not written and an absent field leaves the initializer in place.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"rouse_str", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string rouse_str
    {
      get { return _rouse_str; }
      set { _rouse_str = value; }
    }
    private int _type = default(int);
    /// <summary>
    /// type and fight_time take numbers 12 and 13, filling the range between user_id (11) and
    /// rouse_str (14).
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _fight_time = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"fight_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fight_time
    {
      get { return _fight_time; }
      set { _fight_time = value; }
    }
    private int _read_type;
    /// <summary>
    /// Field 15 has no initializer but starts at 0, which matches its DefaultValue, so a read_type
    /// of 0 is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"read_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int read_type
    {
      get { return _read_type; }
      set { _read_type = value; }
    }
    /// <summary>
    /// Keeps undeclared wire fields for round trips.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }


  
}
