/*
 * Declares protobuf-net message contracts, one class per message. A serializer reads their
 * attributes to turn instances into protobuf wire bytes and back. Each class holds plain fields
 * behind properties, a private extension store that keeps fields a reader does not recognize, and
 * a nested DEF enum. The DEF ID value is distinct per class and runs from 1414 to 1442 in
 * declaration order. The classes share no state and call nothing of one another; several embed
 * lists of other contract types, which the serializer walks as nested messages. Callers set
 * scalars and fill lists before serializing, and deserialization fills a fresh instance the same
 * way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
  /// <summary>
  /// Carries a page number and a list of player entries. On the wire only the field numbers 1 and 2
  /// identify these members; the Name strings do not appear in the bytes. So renaming a property is
  /// harmless, but renumbering breaks every peer that still uses the old numbers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ApplyListResp")]
  public class ApplyListResp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Backing store for page starts at 0. Because the member is required, that 0 is still written
    /// when nothing sets it.
    /// </summary>
    private int _page;
    /// <summary>
    /// Readonly and created at construction, so players is never null. A message with no entries
    /// decodes to an empty list, and decoded entries are added to this same instance because the
    /// property has no setter.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SimplePlayer> _players = new global::System.Collections.Generic.List<SimplePlayer>();
    [global::System.Diagnostics.DebuggerNonUserCode]
    public ApplyListResp() {}
    
    /// <summary>
    /// TwosComplement writes the int as a plain varint. A value of 3 takes one byte after the tag,
    /// while a negative value such as -1 is sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int page
    {
      get { return _page; }
      set { _page = value; }
    }
    /// <summary>
    /// Repeated field: each element is written as its own length-delimited nested message under tag
    /// 2, in list order. An empty list writes nothing at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SimplePlayer> players
    {
      // Callers add to or clear the returned list rather than replacing it, since there is no
      // setter.
      get { return _players; }
    }
  
    /// <summary>
    /// Lazily holds the raw data for field numbers this class does not declare, so a message passed
    /// through this code keeps them when serialized again. It stays null until something asks for
    /// it with createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The explicit interface implementation keeps extension access off the public surface.
    /// Extensible.GetExtensionObject creates the store on first request only when createIfMissing
    /// is true; otherwise it hands back whatever the field currently holds.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// Every class in this namespace declares its own nested DEF, so the name is only unique when
    /// qualified, as in ApplyListResp.DEF.ID.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      /// <summary>
      /// ProtoEnum Value matches the C# constant, so the enum member serializes as 1414 either way.
      /// The constants in this namespace run one apart, from 1414 here to 1442 on the last class.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1414)]
      ID = 1414
    }
  
  }

  /// <summary>
  /// Holds two required scalars. Both are written even at their defaults: player_id 0 with agree
  /// false encodes as two tag bytes and two zero bytes, four bytes in total.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ExamineReq")]
  public class ExamineReq : global::ProtoBuf.IExtensible
  {
    private int _player_id;
    /// <summary>
    /// A bool in Default format goes on the wire as varint 0 for false or 1 for true.
    /// </summary>
    private bool _agree;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public ExamineReq() {}
    
    /// <summary>
    /// player_id has the tag byte 0x08 (field 1, varint wire type). A value of 300 encodes as two
    /// further bytes, 0xAC then 0x02, because each varint byte carries seven bits.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    /// <summary>
    /// agree is field 2, so its tag byte is 0x10. Swapping its number with player_id would make
    /// existing peers read the flag as the id and the id as the flag.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"agree", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool agree
    {
      get { return _agree; }
      set { _agree = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      /// <summary>
      /// Distinct from the neighbouring classes' constants by exactly one, like every DEF.ID here.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1415)]
      ID = 1415
    }
  
  }

  /// <summary>
  /// Holds a single required player id and nothing else. With player_id left at 0 the message is
  /// still two bytes, tag and zero, because required members are always written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ExamineResp")]
  public class ExamineResp : global::ProtoBuf.IExtensible
  {
    private int _player_id;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public ExamineResp() {}
    
    /// <summary>
    /// Uses the same field number and encoding as ExamineReq.player_id, so the id bytes are
    /// identical in both messages.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1416)]
      ID = 1416
    }
  
  }

  /// <summary>
  /// keyword is declared before page in source, but page is field 1 and keyword is field 2. The
  /// serializer orders by field number, not by where the properties sit, so reordering the source
  /// changes nothing on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerListForUnionReq")]
  public class PlayerListForUnionReq : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Initialized to string.Empty so that a decoded message lacking field 2 leaves keyword equal
    /// to the declared default rather than null.
    /// </summary>
    private string _keyword = string.Empty;
    private int _page;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public PlayerListForUnionReq() {}

    /// <summary>
    /// Optional, with DefaultValue(""). When keyword equals that default, field 2 is left out
    /// entirely, so a request carrying only a page is just the page tag and value. Other text is
    /// written as a length-prefixed UTF-8 string: "ab" becomes tag 0x12, length 2, then two bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"keyword", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
		public string keyword
    {
      get { return _keyword; }
      set { _keyword = value; }
    }
    /// <summary>
    /// page is required and always written, including 0. A negative page costs ten bytes under
    /// TwosComplement.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int page
    {
      get { return _page; }
      set { _page = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1417)]
      ID = 1417
    }
  
  }

  /// <summary>
  /// The numbering here is reversed from ApplyListResp: players is field 1 and page is field 2.
  /// Copying attributes between the two types would swap the meaning of the bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerListForUnionResp")]
  public class PlayerListForUnionResp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly and preallocated, so decoding appends into this list and an absent field leaves it
    /// empty rather than null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SimplePlayer> _players = new global::System.Collections.Generic.List<SimplePlayer>();
    private int _page;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public PlayerListForUnionResp() {}

    /// <summary>
    /// Each SimplePlayer element is written as a nested message under tag 1, and decoding keeps the
    /// order in which elements arrive.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SimplePlayer> players
    {
      get { return _players; }
    }

    /// <summary>
    /// Required, so it is always present. It follows the players entries on the wire because its
    /// field number is higher.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int page
    {
      get { return _page; }
      set { _page = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1418)]
      ID = 1418
    }
  
  }

  /// <summary>
  /// Carries one required int, pid, as field 1. An instance left at its defaults still encodes pid
  /// as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InvitationReq")]
  public class InvitationReq : global::ProtoBuf.IExtensible
  {
    private int _pid;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public InvitationReq() {}
    
    /// <summary>
    /// pid is a plain varint. Ids up to 127 take one byte, and negative values take ten.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"pid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pid
    {
      get { return _pid; }
      set { _pid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1419)]
      ID = 1419
    }
  
  }

  /// <summary>
  /// Declares no fields. It serializes to zero bytes unless its extension store holds unknown
  /// fields, which are written back as they arrived.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InvitationResp")]
  public class InvitationResp : global::ProtoBuf.IExtensible
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    public InvitationResp() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1420)]
      ID = 1420
    }
  
  }

  /// <summary>
  /// Holds only a list. When unions is empty the whole message encodes to nothing, and a reader
  /// cannot tell that apart from a default instance.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PushInviteList")]
  public class PushInviteList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Created with the instance and never replaced, so unions is never null and decoding adds to
    /// this object.
    /// </summary>
    private readonly global::System.Collections.Generic.List<UnionEnterInfo> _unions = new global::System.Collections.Generic.List<UnionEnterInfo>();
    [global::System.Diagnostics.DebuggerNonUserCode]
    public PushInviteList() {}
    
    /// <summary>
    /// Each UnionEnterInfo becomes a length-delimited nested message under tag 1, written in list
    /// order.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"unions", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<UnionEnterInfo> unions
    {
      get { return _unions; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1421)]
      ID = 1421
    }
  
  }

  /// <summary>
  /// Two required members: the flag is field 1 and the id is field 2. Both always appear, so a
  /// minimal encoding with false and 0 is four bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReplyInvitationReq")]
  public class ReplyInvitationReq : global::ProtoBuf.IExtensible
  {
    private bool _is_agree;
    private int _union_id;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public ReplyInvitationReq() {}
    
    /// <summary>
    /// Written as varint 0 or 1 after tag byte 0x08.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"is_agree", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_agree
    {
      get { return _is_agree; }
      set { _is_agree = value; }
    }
    /// <summary>
    /// union_id is field 2, tag byte 0x10. An id of 5 is one value byte, and a negative id takes
    /// ten.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int union_id
    {
      get { return _union_id; }
      set { _union_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1422)]
      ID = 1422
    }
  
  }

  /// <summary>
  /// Carries one required union_id in field 1. The number and encoding match
  /// ReplyInvitationReq.union_id, although that member is field 2 there.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReplyInvitationResp")]
  public class ReplyInvitationResp : global::ProtoBuf.IExtensible
  {
    private int _union_id;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public ReplyInvitationResp() {}
    
    /// <summary>
    /// The tag byte here is 0x08, not the 0x10 used for union_id in ReplyInvitationReq, so the two
    /// payloads are not interchangeable.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int union_id
    {
      get { return _union_id; }
      set { _union_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1423)]
      ID = 1423
    }
  
  }

  /// <summary>
  /// Declares no fields. Apart from extension data it encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionMembersReq")]
  public class UnionMembersReq : global::ProtoBuf.IExtensible
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    public UnionMembersReq() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1424)]
      ID = 1424
    }
  
  }

  /// <summary>
  /// Two lists of the same element type, kept apart only by field number. Entries in normal_member
  /// go out under tag 1 and those in special_member under tag 2. A decoder sorts each entry into
  /// its list by tag, so interleaved input still lands correctly, and either list may be empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionMembersResp")]
  public class UnionMembersResp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly and preallocated, as with the other list members, so it is never null after
    /// construction or decoding.
    /// </summary>
    private readonly global::System.Collections.Generic.List<UnionMemberInfo> _normal_member = new global::System.Collections.Generic.List<UnionMemberInfo>();
    private readonly global::System.Collections.Generic.List<UnionMemberInfo> _special_member = new global::System.Collections.Generic.List<UnionMemberInfo>();
    [global::System.Diagnostics.DebuggerNonUserCode]
    public UnionMembersResp() {}

    /// <summary>
    /// Elements are nested messages under tag 1. Moving an item to special_member changes only its
    /// tag, not its bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"normal_member", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<UnionMemberInfo> normal_member
    {
      get { return _normal_member; }
    }

    /// <summary>
    /// Tag 2 for the same element type. A reader that skipped this field would see only
    /// normal_member entries.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"special_member", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<UnionMemberInfo> special_member
    {
      get { return _special_member; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1425)]
      ID = 1425
    }
  
  }

  /// <summary>
  /// One required id in field 1. The same id produces the same bytes as UnionChangeLeaderReq and
  /// UnionRevokeSpecialGradeReq, so the bytes alone do not show which of these types produced them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionKickOutMemberReq")]
  public class UnionKickOutMemberReq : global::ProtoBuf.IExtensible
  {
    private int _id;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public UnionKickOutMemberReq() {}
    
    /// <summary>
    /// A plain varint under tag 0x08. An id of 0 is still written.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1426)]
      ID = 1426
    }
  
  }

  /// <summary>
  /// Declares no fields and encodes to zero bytes unless extension data is present.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionKickOutMemberResp")]
  public class UnionKickOutMemberResp : global::ProtoBuf.IExtensible
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    public UnionKickOutMemberResp() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1427)]
      ID = 1427
    }
  
  }

  /// <summary>
  /// Has the same shape as UnionKickOutMemberReq, a single required id in field 1, so the two
  /// differ only in their DEF.ID values.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionChangeLeaderReq")]
  public class UnionChangeLeaderReq : global::ProtoBuf.IExtensible
  {
    private int _id;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public UnionChangeLeaderReq() {}
    
    /// <summary>
    /// Encoded exactly like the other single-id requests in this namespace: tag 0x08 followed by
    /// the varint.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1428)]
      ID = 1428
    }
  
  }

  /// <summary>
  /// Declares no fields. An instance carries nothing but optional extension data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionChangeLeaderResp")]
  public class UnionChangeLeaderResp : global::ProtoBuf.IExtensible
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    public UnionChangeLeaderResp() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1429)]
      ID = 1429
    }
  
  }

  /// <summary>
  /// Declares no fields. It encodes to zero bytes unless extension data is present.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionPrivilegesReq")]
  public class UnionPrivilegesReq : global::ProtoBuf.IExtensible
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    public UnionPrivilegesReq() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1430)]
      ID = 1430
    }
  
  }

  /// <summary>
  /// Carries two lists of the same element type, offices under tag 1 and privileges under tag 2.
  /// Both start empty and are filled by appending.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionPrivilegesResp")]
  public class UnionPrivilegesResp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Created at construction and never reassigned, so offices is never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AttrItem> _offices = new global::System.Collections.Generic.List<AttrItem>();
    private readonly global::System.Collections.Generic.List<AttrItem> _privileges = new global::System.Collections.Generic.List<AttrItem>();
    [global::System.Diagnostics.DebuggerNonUserCode]
    public UnionPrivilegesResp() {}

    /// <summary>
    /// Each AttrItem is written as a nested message under tag 1 in list order.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"offices", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AttrItem> offices
    {
      get { return _offices; }
    }

    /// <summary>
    /// Tag 2 keeps these entries separate from offices even though the element type is the same.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"privileges", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AttrItem> privileges
    {
      get { return _privileges; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1431)]
      ID = 1431
    }
  
  }

  /// <summary>
  /// Declares no fields. Apart from extension data it encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PermissionDistributeReq")]
  public class PermissionDistributeReq : global::ProtoBuf.IExtensible
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    public PermissionDistributeReq() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1432)]
      ID = 1432
    }
  
  }

  /// <summary>
  /// Two lists of AttrKVLst under tags 1 and 2. PermissionModifyReq declares the same numbers,
  /// names and element types, so a payload from one decodes field for field into the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PermissionDistributeResp")]
  public class PermissionDistributeResp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly and preallocated, so decoding appends into this instance and an absent field leaves
    /// it empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AttrKVLst> _normal_permission = new global::System.Collections.Generic.List<AttrKVLst>();
    private readonly global::System.Collections.Generic.List<AttrKVLst> _special_permission = new global::System.Collections.Generic.List<AttrKVLst>();
    [global::System.Diagnostics.DebuggerNonUserCode]
    public PermissionDistributeResp() {}

    /// <summary>
    /// Each entry is a nested message under tag 1, written in list order.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"normal_permission", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AttrKVLst> normal_permission
    {
      get { return _normal_permission; }
    }

    /// <summary>
    /// Tag 2 separates these entries from normal_permission even though the element type is the
    /// same.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"special_permission", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AttrKVLst> special_permission
    {
      get { return _special_permission; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1433)]
      ID = 1433
    }
  
  }

  /// <summary>
  /// Mirrors PermissionDistributeResp member for member. A list filled from a decoded
  /// PermissionDistributeResp can be copied item by item into this request unchanged.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PermissionModifyReq")]
  public class PermissionModifyReq : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Never null, because the list is created with the instance. Callers fill it before
    /// serializing, since the property offers no setter.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AttrKVLst> _normal_permission = new global::System.Collections.Generic.List<AttrKVLst>();
    private readonly global::System.Collections.Generic.List<AttrKVLst> _special_permission = new global::System.Collections.Generic.List<AttrKVLst>();
    [global::System.Diagnostics.DebuggerNonUserCode]
    public PermissionModifyReq() {}

    /// <summary>
    /// An empty list writes no tag-1 entries at all, and a reader then sees an empty
    /// normal_permission.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"normal_permission", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AttrKVLst> normal_permission
    {
      get { return _normal_permission; }
    }

    /// <summary>
    /// Likewise omitted when empty. Items go out under tag 2 in list order.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"special_permission", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AttrKVLst> special_permission
    {
      get { return _special_permission; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1434)]
      ID = 1434
    }
  
  }

  /// <summary>
  /// Declares no fields. It encodes to zero bytes unless extension data is present.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PermissionModifyResp")]
  public class PermissionModifyResp : global::ProtoBuf.IExtensible
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    public PermissionModifyResp() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1435)]
      ID = 1435
    }
  
  }

  /// <summary>
  /// Two required ints in fields 1 and 2 are followed by a repeated int list in field 3. The grades
  /// are always written, even when 0, while the list contributes nothing when empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PermissionPush")]
  public class PermissionPush : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Backing value for field 1. It starts at 0, and that 0 is written.
    /// </summary>
    private int _normal_grade;
    /// <summary>
    /// Backing value for field 2, written even when 0 because the member is required.
    /// </summary>
    private int _special_grade;
    /// <summary>
    /// Created with the instance, so permission is never null and decoded values are appended here.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _permission = new global::System.Collections.Generic.List<int>();
    [global::System.Diagnostics.DebuggerNonUserCode]
    public PermissionPush() {}
    
    /// <summary>
    /// Tag byte 0x08. The value is a varint, one byte for 0 to 127.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"normal_grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int normal_grade
    {
      get { return _normal_grade; }
      set { _normal_grade = value; }
    }
    /// <summary>
    /// Tag byte 0x10. A negative grade would take ten bytes under TwosComplement.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"special_grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int special_grade
    {
      get { return _special_grade; }
      set { _special_grade = value; }
    }
    /// <summary>
    /// Not marked packed, so each int goes out as its own tag 0x18 (field 3, varint) followed by
    /// its value. The list [3, 7] therefore encodes as 0x18 0x03 0x18 0x07, and the order of values
    /// is kept.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"permission", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> permission
    {
      get { return _permission; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1436)]
      ID = 1436
    }
  
  }

  /// <summary>
  /// One required id in field 1. The encoding is byte-for-byte the same as the other single-id
  /// requests for an equal id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionRevokeSpecialGradeReq")]
  public class UnionRevokeSpecialGradeReq : global::ProtoBuf.IExtensible
  {
    private int _id;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public UnionRevokeSpecialGradeReq() {}
    
    /// <summary>
    /// A plain varint under tag 0x08, always present.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1437)]
      ID = 1437
    }
  
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionRevokeSpecialGradeResp")]
  public class UnionRevokeSpecialGradeResp : global::ProtoBuf.IExtensible
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    public UnionRevokeSpecialGradeResp() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1438)]
      ID = 1438
    }
  
  }

  /// <summary>
  /// The same id in field 1 as UnionRevokeSpecialGradeReq, plus a required special_grade in field
  /// 2. Both members are always written, so id 4 with grade 2 encodes as 0x08 0x04 0x10 0x02.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionAppointSpecialGradeReq")]
  public class UnionAppointSpecialGradeReq : global::ProtoBuf.IExtensible
  {
    private int _id;
    private int _special_grade;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public UnionAppointSpecialGradeReq() {}
    
    /// <summary>
    /// Field 1, varint, always written even when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Field 2, tag byte 0x10. It uses the same number and encoding as
    /// PermissionPush.special_grade, where that member is also field 2.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"special_grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int special_grade
    {
      get { return _special_grade; }
      set { _special_grade = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1439)]
      ID = 1439
    }
  
  }

  /// <summary>
  /// Declares no fields. An instance encodes to zero bytes unless extension data is present.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionAppointSpecialGradeResp")]
  public class UnionAppointSpecialGradeResp : global::ProtoBuf.IExtensible
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    public UnionAppointSpecialGradeResp() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1440)]
      ID = 1440
    }
  
  }

  /// <summary>
  /// Declares no fields. Apart from extension data it encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CurRequirementReq")]
  public class CurRequirementReq : global::ProtoBuf.IExtensible
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    public CurRequirementReq() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1441)]
      ID = 1441
    }
  
  }

  /// <summary>
  /// Three required members in fields 1 to 3: two ints and a bool. All three always appear, so the
  /// smallest encoding, with every value at its default, is six bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CurRequirementResp")]
  public class CurRequirementResp : global::ProtoBuf.IExtensible
  {
    private int _city_level;
    private int _power;
    private bool _check_apply;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public CurRequirementResp() {}
    
    /// <summary>
    /// Tag byte 0x08. A value of 30 is a single byte, 0x1E.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"city_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int city_level
    {
      get { return _city_level; }
      set { _city_level = value; }
    }
    /// <summary>
    /// Tag byte 0x10. Values of 128 and above take two or more varint bytes: 200 is 0xC8 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int power
    {
      get { return _power; }
      set { _power = value; }
    }
    /// <summary>
    /// Tag byte 0x18, with value 0 or 1.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"check_apply", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool check_apply
    {
      get { return _check_apply; }
      set { _check_apply = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    [global::System.Diagnostics.DebuggerNonUserCode]
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"DEF")]
    public enum DEF
    {
      
      /// <summary>
      /// The highest DEF.ID in this namespace. Values from 1414 up to this one are each used by
      /// exactly one class here.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID", Value=1442)]
      ID = 1442
    }
  
  }
	
}
