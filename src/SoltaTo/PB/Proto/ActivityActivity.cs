/*
 * Defines the protobuf-net message contracts for the activity feature: an activity list query, a
 * gold activity query, a box claim, and personal and alliance score rankings. Each class only
 * holds data, which protobuf-net reads and writes by the tag numbers in its ProtoMember
 * attributes. Each class names its message number in a nested DEF enum, and every request is
 * numbered directly before its response, from 4500 to 4509. Repeated fields are getter-only lists
 * that the serializer fills in place, and every class keeps unrecognised fields in an extension
 * object so they survive a read and rewrite.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto {
  // 活动请求
  [global::System.Serializable, ProtoContract(Name = @"ActivityListReq")]
  public class ActivityListReq : IExtensible {
    /// <summary>
    /// Starts null; Extensible.GetExtensionObject creates it only when called with createIfMissing
    /// true, so a message that never meets an unknown field never allocates one.
    /// </summary>
    private IExtension extensionObject;
    /// <summary>
    /// DEF is not a ProtoMember, so this number is never written into the message body; it only
    /// gives the class its numeric identifier, here 4500.
    /// </summary>
    [ProtoContract(Name = @"DEF")]
    public enum DEF {
      [ProtoEnum(Name = @"ID", Value = 4500)]
      ID = 4500
    }

    /// <summary>
    /// protobuf-net calls this explicit IExtensible implementation to store fields whose tags the
    /// class doesn't declare, and to write them back when the object is serialized again.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  // 活动返回
  [global::System.Serializable, ProtoContract(Name = @"ActivityListResp")]
  public class ActivityListResp : IExtensible {
    /// <summary>
    /// Readonly and created up front because protobuf-net appends decoded items to the list the
    /// getter returns rather than assigning a new one, so the property needs no setter and is never
    /// null.
    /// </summary>
    private readonly List<global::SoltaTo.PB.Proto.ActivityInfo> _start_activity_list = new List<global::SoltaTo.PB.Proto.ActivityInfo>();
    private readonly List<global::SoltaTo.PB.Proto.ActivityInfo> _quiet_activity_list = new List<global::SoltaTo.PB.Proto.ActivityInfo>();
    private IExtension extensionObject;
    [ProtoContract(Name = @"DEF")]
    public enum DEF {
      [ProtoEnum(Name = @"ID", Value = 4501)]
      ID = 4501
    }

    /// <summary>
    /// Only tag 1 goes on the wire, not the Name. Each ActivityInfo is written as its own
    /// length-delimited entry, and an empty list writes nothing, so an empty list and an absent
    /// field read back the same.
    /// </summary>
    [ProtoMember(1, Name = @"start_activity_list", DataFormat = DataFormat.Default)]
    public List<global::SoltaTo.PB.Proto.ActivityInfo> start_activity_list {
      get { return _start_activity_list; }
    }

    /// <summary>
    /// Both lists share an element type, so only the tag tells them apart; changing which list owns
    /// which tag would swap their contents when talking to a peer that keeps the numbers shown
    /// here.
    /// </summary>
    [ProtoMember(2, Name = @"quiet_activity_list", DataFormat = DataFormat.Default)]
    public List<global::SoltaTo.PB.Proto.ActivityInfo> quiet_activity_list {
      get { return _quiet_activity_list; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  // 新年关卡活动请求
  [global::System.Serializable, ProtoContract(Name = @"GoldActivityReq")]
  public class GoldActivityReq : IExtensible {
    private IExtension extensionObject;
    /// <summary>
    /// Like the other request classes in this file, GoldActivityReq declares no fields, so its
    /// encoded body is empty and only this number, 4502, tells it apart.
    /// </summary>
    [ProtoContract(Name = @"DEF")]
    public enum DEF {
      [ProtoEnum(Name = @"ID", Value = 4502)]
      ID = 4502
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  // 新年关卡活动返回
  [global::System.Serializable, ProtoContract(Name = @"GoldActivityResp")]
  public class GoldActivityResp : IExtensible {
    private int _my_integral;
    private int _subactivity;
    private readonly List<int> _box_draw_info = new List<int>();
    private IExtension extensionObject;
    [ProtoContract(Name = @"DEF")]
    public enum DEF {
      [ProtoEnum(Name = @"ID", Value = 4503)]
      ID = 4503
    }

    /// <summary>
    /// IsRequired makes protobuf-net write the value even when it is zero. TwosComplement writes it
    /// as a plain varint, so 300 becomes key byte 0x08 followed by 0xAC 0x02, while any negative
    /// value takes ten bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"my_integral", DataFormat = DataFormat.TwosComplement)]
    public int my_integral {
      get { return _my_integral; }
      set { _my_integral = value; }
    }

    [ProtoMember(2, IsRequired = true, Name = @"subactivity", DataFormat = DataFormat.TwosComplement)]
    public int subactivity {
      get { return _subactivity; }
      set { _subactivity = value; }
    }

    /// <summary>
    /// A repeated int with no IsPacked setting, so each element is written with its own key; three
    /// values cost three key bytes plus their varints.
    /// </summary>
    [ProtoMember(3, Name = @"box_draw_info", DataFormat = DataFormat.TwosComplement)]
    public List<int> box_draw_info {
      get { return _box_draw_info; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  // 关卡活动领取关卡宝箱请求
  [global::System.Serializable, ProtoContract(Name = @"GoldActivityBoxDrawReq")]
  public class GoldActivityBoxDrawReq : IExtensible {
    private int _box_id;
    private IExtension extensionObject;
    [ProtoContract(Name = @"DEF")]
    public enum DEF {
      [ProtoEnum(Name = @"ID", Value = 4504)]
      ID = 4504
    }

    /// <summary>
    /// Required, so a box id of 0 is still sent explicitly rather than dropped as a default.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"box_id", DataFormat = DataFormat.TwosComplement)]
    public int box_id {
      get { return _box_id; }
      set { _box_id = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  // 关卡活动领取关卡宝箱返回
  [global::System.Serializable, ProtoContract(Name = @"GoldActivityBoxDrawResp")]
  public class GoldActivityBoxDrawResp : IExtensible {
    private IExtension extensionObject;
    [ProtoContract(Name = @"DEF")]
    public enum DEF {
      [ProtoEnum(Name = @"ID", Value = 4505)]
      ID = 4505
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  // 请求个人积分排行信息
  [global::System.Serializable, ProtoContract(Name = @"GoldIntegralRankReq")]
  public class GoldIntegralRankReq : IExtensible {
    private IExtension extensionObject;
    [ProtoContract(Name = @"DEF")]
    public enum DEF {
      [ProtoEnum(Name = @"ID", Value = 4506)]
      ID = 4506
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  // 返回个人积分排行信息
  [global::System.Serializable, ProtoContract(Name = @"GoldIntegralRankResp")]
  public class GoldIntegralRankResp : IExtensible {
    private int _integral_rank;
    private int _my_integral;
    private readonly List<global::SoltaTo.PB.Proto.GoldActivityInfo> _rangk_info = new List<global::SoltaTo.PB.Proto.GoldActivityInfo>();
    private IExtension extensionObject;
    [ProtoContract(Name = @"DEF")]
    public enum DEF {
      [ProtoEnum(Name = @"ID", Value = 4507)]
      ID = 4507
    }

    [ProtoMember(1, IsRequired = true, Name = @"integral_rank", DataFormat = DataFormat.TwosComplement)]
    public int integral_rank {
      get { return _integral_rank; }
      set { _integral_rank = value; }
    }

    [ProtoMember(2, IsRequired = true, Name = @"my_integral", DataFormat = DataFormat.TwosComplement)]
    public int my_integral {
      get { return _my_integral; }
      set { _my_integral = value; }
    }

    /// <summary>
    /// Tag 3 with the length-delimited wire type gives key byte 0x1A before each GoldActivityInfo
    /// entry.
    /// </summary>
    [ProtoMember(3, Name = @"rangk_info", DataFormat = DataFormat.Default)]
    public List<global::SoltaTo.PB.Proto.GoldActivityInfo> rangk_info {
      get { return _rangk_info; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  // 请求同盟积分排行信息
  [global::System.Serializable, ProtoContract(Name = @"GoldUnionRankReq")]
  public class GoldUnionRankReq : IExtensible {
    private IExtension extensionObject;
    [ProtoContract(Name = @"DEF")]
    public enum DEF {
      [ProtoEnum(Name = @"ID", Value = 4508)]
      ID = 4508
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  // 返回同盟积分排行信息
  [global::System.Serializable, ProtoContract(Name = @"GoldUnionRankResp")]
  public class GoldUnionRankResp : IExtensible {
    private int _integral_rank;
    private int _union_integral;
    private readonly List<global::SoltaTo.PB.Proto.GoldActivityInfo> _rank_info = new List<global::SoltaTo.PB.Proto.GoldActivityInfo>();
    private IExtension extensionObject;
    [ProtoContract(Name = @"DEF")]
    public enum DEF {
      [ProtoEnum(Name = @"ID", Value = 4509)]
      ID = 4509
    }

    /// <summary>
    /// On the wire this matches GoldIntegralRankResp tag for tag: two required ints and a list of
    /// GoldActivityInfo at tag 3. The differing member names change no bytes, so the two responses
    /// are told apart only by their DEF numbers.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"integral_rank", DataFormat = DataFormat.TwosComplement)]
    public int integral_rank {
      get { return _integral_rank; }
      set { _integral_rank = value; }
    }

    [ProtoMember(2, IsRequired = true, Name = @"union_integral", DataFormat = DataFormat.TwosComplement)]
    public int union_integral {
      get { return _union_integral; }
      set { _union_integral = value; }
    }

    [ProtoMember(3, Name = @"rank_info", DataFormat = DataFormat.Default)]
    public List<global::SoltaTo.PB.Proto.GoldActivityInfo> rank_info {
      get { return _rank_info; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
