/*
 * Defines message classes for the protobuf-net serializer. Each class is a plain data holder whose
 * properties map to numbered wire fields, covering union entry and members, union and personal
 * tech, donations, charge products, offline logs, VIP parameters, day and time values, reminders,
 * convoy results, and mail. None of the classes holds logic: the serializer reads the ProtoMember
 * attributes to write each property, and it sets the properties when decoding. Messages that hold
 * other messages, such as Mail holding a MailContent, write them inline as length-prefixed
 * sub-messages. Each class keeps an extension slot, so fields it does not declare survive a decode
 * followed by a re-encode.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto {
  /// <summary>
  /// Entry details for a union. Tags 1 to 3 are required, so they are written even when false or
  /// zero, while tag 4 is repeated. The nested CONDITION_TYPE enum has its own contract name, but
  /// no property in this class has that type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionEnterInfo")]
  public class UnionEnterInfo : global::ProtoBuf.IExtensible {
    public UnionEnterInfo() {}
    
    /// <summary>
    /// IsRequired makes protobuf-net write this bool on every encode, including when it is false,
    /// instead of dropping it as a default.
    /// </summary>
    private bool _has_condition;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"has_condition", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool has_condition {
      get { return _has_condition; }
      set { _has_condition = value; }
    }
    /// <summary>
    /// This is a nested UnionInfo message carried as a length-delimited field. It is marked
    /// required, but nothing in this class assigns it, so callers must set it before encoding.
    /// </summary>
    private UnionInfo _unions;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"unions", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public UnionInfo unions {
      get { return _unions; }
      set { _unions = value; }
    }
    private bool _wait_check;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"wait_check", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool wait_check {
      get { return _wait_check; }
      set { _wait_check = value; }
    }
    /// <summary>
    /// The list is created here and has no setter, so decoding adds entries to this instance and
    /// callers fill it with Add. An empty list writes nothing. A list with two AttrKV entries
    /// writes two separate tag-4 sub-messages, because the field is not packed.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AttrKV> _enter_condition = new global::System.Collections.Generic.List<AttrKV>();
    [global::ProtoBuf.ProtoMember(4, Name=@"enter_condition", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AttrKV> enter_condition {
      get { return _enter_condition; }
    }
    /// <summary>
    /// This stays null until GetExtensionObject is called with createIfMissing true. It then holds
    /// any fields read from the wire whose tag numbers this class does not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The members start at 1 and none is 0. A default-initialised CONDITION_TYPE therefore holds
    /// 0, which matches neither BUILD_LV nor POWER.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CONDITION_TYPE")]
    public enum CONDITION_TYPE {
			    
      [global::ProtoBuf.ProtoEnum(Name=@"BUILD_LV", Value=1)]
      BUILD_LV = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"POWER", Value=2)]
      POWER = 2
    }
  
    /// <summary>
    /// This is an explicit interface implementation, reachable only through an IExtensible
    /// reference. It passes the backing field by ref so the library can create and store the
    /// extension object on first use.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// All seven fields are required, so a member record always encodes every value, even ones that
  /// are zero, false or empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionMemberInfo")]
  public class UnionMemberInfo : global::ProtoBuf.IExtensible {
    public UnionMemberInfo() {}
    
    /// <summary>
    /// TwosComplement writes the int as a plain varint. Small non-negative ids take one or two
    /// bytes, but any negative value sign-extends to the full ten-byte varint.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Unlike the optional strings elsewhere in this file, this required string has no initialiser.
    /// A new instance therefore starts with null until a value is assigned or decoded.
    /// </summary>
    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// This is a plain bool stored as a required varint, written as 0 or 1.
    /// </summary>
    private bool _login_state;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"login_state", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool login_state {
      get { return _login_state; }
      set { _login_state = value; }
    }
    /// <summary>
    /// This is a 32-bit signed int. It uses the same TwosComplement encoding as the other numeric
    /// fields, so its range stops at int.MaxValue.
    /// </summary>
    private int _logout_time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"logout_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int logout_time {
      get { return _logout_time; }
      set { _logout_time = value; }
    }
    private int _power;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int power {
      get { return _power; }
      set { _power = value; }
    }
    private int _normal_grade;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"normal_grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int normal_grade {
      get { return _normal_grade; }
      set { _normal_grade = value; }
    }
    private int _special_grade;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"special_grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int special_grade {
      get { return _special_grade; }
      set { _special_grade = value; }
    }
    /// <summary>
    /// This is the per-instance store for unknown fields. It works the same way as in
    /// UnionEnterInfo.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
  
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Tags 1 to 4 are required ints. Tag 5 is an optional nested Progress, and tag 6 is a repeated
  /// list of DonateInfo messages.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionTechInfo")]
  public class UnionTechInfo : global::ProtoBuf.IExtensible {
    public UnionTechInfo() {}
    
    private int _tech_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tech_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tech_id {
      get { return _tech_id; }
      set { _tech_id = value; }
    }
    private int _cur_level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cur_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cur_level {
      get { return _cur_level; }
      set { _cur_level = value; }
    }
    private int _cur_exp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"cur_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cur_exp {
      get { return _cur_exp; }
      set { _cur_exp = value; }
    }
    private int _cur_state;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"cur_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cur_state {
      get { return _cur_state; }
      set { _cur_state = value; }
    }
    /// <summary>
    /// The DefaultValue(null) marks this as optional. A null value is not written, and a decoded
    /// message without tag 5 leaves the property null, so readers must check it before use.
    /// </summary>
    private Progress _progress;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"progress", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Progress progress {
      get { return _progress; }
      set { _progress = value; }
    }
    /// <summary>
    /// This list has no setter and starts empty, and decoding adds to it. Each DonateInfo is
    /// written as its own tag-6 entry, in list order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DonateInfo> _donates = new global::System.Collections.Generic.List<DonateInfo>();
    [global::ProtoBuf.ProtoMember(6, Name=@"donates", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DonateInfo> donates {
      get { return _donates; }
    }
    private global::ProtoBuf.IExtension extensionObject;
  
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// This message shares field names with UnionTechInfo but not their tag layout: here tag 3 is
  /// state and tag 4 is progress. Bytes encoded as one type therefore do not decode correctly as
  /// the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TechInfo")]
  public class TechInfo : global::ProtoBuf.IExtensible {
    public TechInfo() {}
    
    private int _tech_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tech_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tech_id {
      get { return _tech_id; }
      set { _tech_id = value; }
    }
    private int _cur_level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cur_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cur_level {
      get { return _cur_level; }
      set { _cur_level = value; }
    }
    private int _state;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int state {
      get { return _state; }
      set { _state = value; }
    }
    /// <summary>
    /// This is optional and left null when absent, as in UnionTechInfo, but it sits at tag 4 here
    /// instead of tag 5.
    /// </summary>
    private Progress _progress;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"progress", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Progress progress {
      get { return _progress; }
      set { _progress = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
  
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// All four fields are required ints. The contract Name strings keep the same capitalisation as
  /// the properties, and that spelling is what shows up in schema output.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DonateInfo")]
  public class DonateInfo : global::ProtoBuf.IExtensible {
    public DonateInfo() {}
    
    /// <summary>
    /// This is required and written even when zero. The same holds for Count, Self_score and
    /// Union_score.
    /// </summary>
    private int _ItemID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemID {
      get { return _ItemID; }
      set { _ItemID = value; }
    }
    private int _Count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Count {
      get { return _Count; }
      set { _Count = value; }
    }
    private int _Self_score;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Self_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Self_score {
      get { return _Self_score; }
      set { _Self_score = value; }
    }
    private int _Union_score;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Union_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Union_score {
      get { return _Union_score; }
      set { _Union_score = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
  
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// This mixes required and optional fields. Fields 1, 2, 6, 7 and 8 are always written, while 3,
  /// 4 and 5 are skipped when they hold their declared defaults.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChargeProduct")]
  public class ChargeProduct : global::ProtoBuf.IExtensible {
    public ChargeProduct() {}
    
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// An enum with TwosComplement is written as the varint of its underlying integer. A value
    /// outside ChargeChannelType's declared members is still carried as that number.
    /// </summary>
    private ChargeChannelType _channel_type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"channel_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ChargeChannelType channel_type {
      get { return _channel_type; }
      set { _channel_type = value; }
    }
    /// <summary>
    /// The field starts as string.Empty and declares DefaultValue(""). An empty product_id is
    /// therefore not written, and decoding a message without tag 3 leaves it as "" rather than
    /// null.
    /// </summary>
    private string _product_id = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"product_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string product_id {
      get { return _product_id; }
      set { _product_id = value; }
    }
    /// <summary>
    /// This works the same way as product_id: the initialiser and DefaultValue agree, so an unset
    /// name stays "" on both sides of the wire.
    /// </summary>
    private string _name = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// This is optional with a default of 0, so a value of 0 is not written. A receiver cannot tell
    /// a resource of 0 from one that was never set.
    /// </summary>
    private int _resource;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"resource", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int resource {
      get { return _resource; }
      set { _resource = value; }
    }
    /// <summary>
    /// This is required, so it is written even when 0. That is unlike resource just above, which
    /// drops 0.
    /// </summary>
    private int _charge;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"charge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int charge {
      get { return _charge; }
      set { _charge = value; }
    }
    private int _gold;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gold {
      get { return _gold; }
      set { _gold = value; }
    }
    /// <summary>
    /// This required string has no initialiser, so it starts as null. It differs from product_id
    /// and name, which start as "".
    /// </summary>
    private string _description;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string description {
      get { return _description; }
      set { _description = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
  
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The tags used are 1, 2, 4, 7 and 8. If incoming data carries tags 3, 5 or 6, they are not
  /// mapped to any property here and go into the extension object instead.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OfflineLog")]
  public class OfflineLog : global::ProtoBuf.IExtensible {
    public OfflineLog() {}
    
    private int _time;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time {
      get { return _time; }
      set { _time = value; }
    }
    private string _monster_name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"monster_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string monster_name {
      get { return _monster_name; }
      set { _monster_name = value; }
    }
    /// <summary>
    /// This is optional at tag 4 with a default of 0. A result of 0 is omitted on encode and reads
    /// back as 0.
    /// </summary>
    private int _result;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// This is a repeated int field without packing. For example, items 5, 6 and 7 encode as three
    /// separate tag-7 key/value pairs, not as one length-prefixed block. Decoding appends to this
    /// list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _items = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(7, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> items {
      get { return _items; }
    }
  
    /// <summary>
    /// This is optional with a default of 0. A log entry with zero exp writes nothing for tag 8.
    /// </summary>
    private int _exp;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exp {
      get { return _exp; }
      set { _exp = value; }
    }
    /// <summary>
    /// This holds unknown tags, such as 3, 5 or 6 if a sender uses them, so re-encoding this object
    /// writes them back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
  
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Every field is optional with a default of 0, and tag 2 is a repeated list. A freshly
  /// constructed VipParam therefore encodes to an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VipParam")]
  public class VipParam : global::ProtoBuf.IExtensible {
    public VipParam() {}
    
    private int _daily_gift;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"daily_gift", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int daily_gift {
      get { return _daily_gift; }
      set { _daily_gift = value; }
    }
    /// <summary>
    /// This repeated list is unpacked, with one tag-2 pair per element. It is filled through the
    /// getter, and decoding adds to the existing instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _level_gifts = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"level_gifts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> level_gifts {
      get { return _level_gifts; }
    }
  
    private int _refresh_skill;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"refresh_skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int refresh_skill {
      get { return _refresh_skill; }
      set { _refresh_skill = value; }
    }
    private int _refresh_general;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"refresh_general", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int refresh_general {
      get { return _refresh_general; }
      set { _refresh_general = value; }
    }
    private int _refresh_general_skill;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"refresh_general_skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int refresh_general_skill {
      get { return _refresh_general_skill; }
      set { _refresh_general_skill = value; }
    }
    /// <summary>
    /// This is optional and dropped when zero, the same as the other counters in this class.
    /// </summary>
    private int _power;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int power {
      get { return _power; }
      set { _power = value; }
    }
    private int _money_tree;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"money_tree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int money_tree {
      get { return _money_tree; }
      set { _money_tree = value; }
    }
    /// <summary>
    /// This keeps undeclared fields so they survive a round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
  
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Both fields are optional ints with a default of 0. A zero month or day is not written, and an
  /// absent field decodes back to 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Day")]
  public class Day : global::ProtoBuf.IExtensible {
    public Day() {}
    
    private int _month;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"month", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int month {
      get { return _month; }
      set { _month = value; }
    }
    private int _day;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int day {
      get { return _day; }
      set { _day = value; }
    }
    /// <summary>
    /// This is the extension slot for fields not declared in Day.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
  
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Both fields are optional with a default of 0. For example, hour 0 and minute 0 encode to zero
  /// bytes and decode back to 0 and 0. Hour 9 and minute 0 writes only tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Time")]
  public class Time : global::ProtoBuf.IExtensible {
    public Time() {}
    
    private int _hour;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hour {
      get { return _hour; }
      set { _hour = value; }
    }
    private int _minute;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"minute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int minute {
      get { return _minute; }
      set { _minute = value; }
    }
    /// <summary>
    /// This is the extension slot for fields not declared in Time.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
  
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Both fields are required, so a reminder always carries its type and count on the wire, even
  /// when the count is 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Remind")]
  public class Remind : global::ProtoBuf.IExtensible {
    public Remind() {}
    
    private int _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type {
      get { return _type; }
      set { _type = value; }
    }
    private int _new_count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"new_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int new_count {
      get { return _new_count; }
      set { _new_count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
  
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// type and reward are required. The holding fields at tags 3 to 6 are optional and omitted when
  /// they are false, "" or 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConvoyResult")]
  public class ConvoyResult : global::ProtoBuf.IExtensible {
    public ConvoyResult() {}
    
    private int _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// This is a required nested Reward message encoded as a length-delimited field. Nothing in
    /// this class creates it, so it must be assigned before encoding.
    /// </summary>
    private Reward _reward;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Reward reward {
      get { return _reward; }
      set { _reward = value; }
    }
    /// <summary>
    /// This is optional with a default of false. Only true is written, and an absent field decodes
    /// as false.
    /// </summary>
    private bool _is_held;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_held", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_held {
      get { return _is_held; }
      set { _is_held = value; }
    }
    /// <summary>
    /// This starts as "" and declares DefaultValue(""), so an empty holder name is not written and
    /// reads back as "".
    /// </summary>
    private string _holder_name = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"holder_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string holder_name {
      get { return _holder_name; }
      set { _holder_name = value; }
    }
    /// <summary>
    /// This is optional with a default of 0. A hold_exp of 0 is omitted, and so is a hold_money of
    /// 0 below.
    /// </summary>
    private int _hold_exp;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"hold_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hold_exp {
      get { return _hold_exp; }
      set { _hold_exp = value; }
    }
    private int _hold_money;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"hold_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hold_money {
      get { return _hold_money; }
      set { _hold_money = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
  
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Fields 1, 2, 3, 4, 6, 7, 9 and 10 are required. Field 5 and field 11 are optional, and field 8
  /// is a repeated list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Mail")]
  public class Mail : global::ProtoBuf.IExtensible {
    public Mail() {}
    
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    private int _from_user_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"from_user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int from_user_id {
      get { return _from_user_id; }
      set { _from_user_id = value; }
    }
    /// <summary>
    /// This required string has no initialiser and starts as null.
    /// </summary>
    private string _from_user;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"from_user", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string from_user {
      get { return _from_user; }
      set { _from_user = value; }
    }
    private int _send_time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"send_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int send_time {
      get { return _send_time; }
      set { _send_time = value; }
    }
    /// <summary>
    /// This is optional, starts as "" and declares DefaultValue(""). An empty title is not written
    /// and reads back as "".
    /// </summary>
    private string _title = string.Empty;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title {
      get { return _title; }
      set { _title = value; }
    }
    private int _type;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// This is a required nested MailContent written as a sub-message. It is null on a new Mail
    /// until a caller assigns it.
    /// </summary>
    private MailContent _content;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MailContent content {
      get { return _content; }
      set { _content = value; }
    }
    /// <summary>
    /// This list of ItemsField messages has no setter and starts empty. Each element is written as
    /// its own tag-8 sub-message, and decoding adds to this list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ItemsField> _items = new global::System.Collections.Generic.List<ItemsField>();
    [global::ProtoBuf.ProtoMember(8, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ItemsField> items {
      get { return _items; }
    }
  
    /// <summary>
    /// This is stored as an int rather than a bool and is required, so it is written even when 0.
    /// The same holds for has_read at tag 10.
    /// </summary>
    private int _received;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"received", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int received {
      get { return _received; }
      set { _received = value; }
    }
    private int _has_read;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"has_read", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int has_read {
      get { return _has_read; }
      set { _has_read = value; }
    }
    /// <summary>
    /// This is optional with a default of 0, so an icon value of 0 is not written.
    /// </summary>
    private int _from_user_icon;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"from_user_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int from_user_icon {
      get { return _from_user_icon; }
      set { _from_user_icon = value; }
    }
    /// <summary>
    /// This is the extension slot for fields not declared in Mail.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
  
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// This holds a type int, a string and seven optional nested report messages at tags 3 to 9.
  /// Nothing in the class enforces which reports are present: any number of them, including none,
  /// may be non-null, and each null one is simply not written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailContent")]
  public class MailContent : global::ProtoBuf.IExtensible {
    public MailContent() {}
    
    /// <summary>
    /// This is optional with a default of 0. Like the reports, it is not tied to which report
    /// property is set, so readers must check the report properties themselves.
    /// </summary>
    private int _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// This starts as "" and declares DefaultValue(""), so an empty str_info is omitted and decodes
    /// back to "".
    /// </summary>
    private string _str_info = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"str_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string str_info {
      get { return _str_info; }
      set { _str_info = value; }
    }
    /// <summary>
    /// This nested report defaults to null, and the same holds for every report property below. It
    /// is omitted when null and stays null after decoding if tag 3 is absent.
    /// </summary>
    private FightMailReport _fight_report;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fight_report", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public FightMailReport fight_report {
      get { return _fight_report; }
      set { _fight_report = value; }
    }
    private MailResourceReport _resource_report;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"resource_report", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MailResourceReport resource_report {
      get { return _resource_report; }
      set { _resource_report = value; }
    }
    private MailMonsterInfo _monster_report;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"monster_report", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MailMonsterInfo monster_report {
      get { return _monster_report; }
      set { _monster_report = value; }
    }
    private MailSpyInfo _spy_report;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"spy_report", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MailSpyInfo spy_report {
      get { return _spy_report; }
      set { _spy_report = value; }
    }
    private MailBeSpied _be_spy_report;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"be_spy_report", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MailBeSpied be_spy_report {
      get { return _be_spy_report; }
      set { _be_spy_report = value; }
    }
    private MailPatientDead _patient_dead;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"patient_dead", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MailPatientDead patient_dead {
      get { return _patient_dead; }
      set { _patient_dead = value; }
    }
    /// <summary>
    /// This is the last declared tag. Any higher tag number in incoming data is kept in the
    /// extension object below.
    /// </summary>
    private MailParamsReport _params_report;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"params_report", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MailParamsReport params_report {
      get { return _params_report; }
      set { _params_report = value; }
    }
    /// <summary>
    /// This is the extension slot for fields not declared in MailContent.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
  
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
