/*
 * Declares the protobuf-net message contracts for static game tables: an aggregate TablePB,
 * several single-list wrapper classes, and the row classes that hold the columns. A serializer
 * such as ProtoBuf.Serializer fills these objects by tag number. It adds decoded rows to read-only
 * lists through their getters and assigns every other field through its setter. Each class
 * implements IExtensible and keeps an extension object, so fields with tags the class doesn't
 * declare are kept when a message is read and written again. The classes hold no logic: IDs are
 * not checked for uniqueness, and string columns are carried as raw text without parsing.
 */
namespace SoltaTo.PB.Table {
  #region Messages

  /// <summary>
  /// Bundles 28 row lists under tags 1 to 28, one list per table type, so one decode fills all of
  /// these tables at once. Tags are the wire identity. Renaming a property keeps existing data
  /// readable, but changing a number, or reusing one for a different row type, makes old bytes land
  /// in the wrong list or fail to decode.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TablePB")]
  public class TablePB : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net calls this public parameterless constructor before filling the object. The list
    /// fields are already allocated by their initializers, so a new or decoded TablePB has empty
    /// lists, never null ones.
    /// </summary>
    public TablePB() {}

    /// <summary>
    /// The list is readonly and its property has no setter, so the serializer adds decoded rows to
    /// the existing list rather than replacing it. Decoding onto an instance that already has rows
    /// therefore appends. For example, merging two messages that each carry 3 ArgsPB rows into one
    /// object leaves 6 rows, duplicates included.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ArgsPB> _argsPB = new global::System.Collections.Generic.List<ArgsPB>();
    /// <summary>
    /// For a list of messages, each element is written as its own length-delimited entry under tag
    /// 1, repeated once per row. An empty list writes nothing, and a message without tag 1 reads
    /// back as an empty list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"argsPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArgsPB> argsPB {
      get { return _argsPB; }
    }
  
    private readonly global::System.Collections.Generic.List<AttributePB> _attributePB = new global::System.Collections.Generic.List<AttributePB>();
    [global::ProtoBuf.ProtoMember(2, Name=@"attributePB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AttributePB> attributePB {
      get { return _attributePB; }
    }
  
    private readonly global::System.Collections.Generic.List<BuffPB> _buffPB = new global::System.Collections.Generic.List<BuffPB>();
    [global::ProtoBuf.ProtoMember(3, Name=@"buffPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BuffPB> buffPB {
      get { return _buffPB; }
    }
  
    private readonly global::System.Collections.Generic.List<BuildLvPB> _buildLvPB = new global::System.Collections.Generic.List<BuildLvPB>();
    [global::ProtoBuf.ProtoMember(4, Name=@"buildLvPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BuildLvPB> buildLvPB {
      get { return _buildLvPB; }
    }
  
    private readonly global::System.Collections.Generic.List<BuildPositionPB> _buildPositionPB = new global::System.Collections.Generic.List<BuildPositionPB>();
    [global::ProtoBuf.ProtoMember(5, Name=@"buildPositionPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BuildPositionPB> buildPositionPB {
      get { return _buildPositionPB; }
    }
  
    private readonly global::System.Collections.Generic.List<BuildPB> _buildPB = new global::System.Collections.Generic.List<BuildPB>();
    [global::ProtoBuf.ProtoMember(6, Name=@"buildPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BuildPB> buildPB {
      get { return _buildPB; }
    }
  
    private readonly global::System.Collections.Generic.List<CityAnimationPB> _cityAnimationPB = new global::System.Collections.Generic.List<CityAnimationPB>();
    [global::ProtoBuf.ProtoMember(7, Name=@"cityAnimationPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CityAnimationPB> cityAnimationPB {
      get { return _cityAnimationPB; }
    }
  
    private readonly global::System.Collections.Generic.List<ErrorCodePB> _errorCodePB = new global::System.Collections.Generic.List<ErrorCodePB>();
    /// <summary>
    /// Error codes are just one more row list in the aggregate; its position at tag 8 is fixed by
    /// the attribute, not by alphabetical or declaration order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, Name=@"errorCodePB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ErrorCodePB> errorCodePB {
      get { return _errorCodePB; }
    }
  
    private readonly global::System.Collections.Generic.List<ItemPB> _itemPB = new global::System.Collections.Generic.List<ItemPB>();
    [global::ProtoBuf.ProtoMember(9, Name=@"itemPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ItemPB> itemPB {
      get { return _itemPB; }
    }
  
    private readonly global::System.Collections.Generic.List<LanguagePB> _languagePB = new global::System.Collections.Generic.List<LanguagePB>();
    [global::ProtoBuf.ProtoMember(10, Name=@"languagePB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<LanguagePB> languagePB {
      get { return _languagePB; }
    }
  
    private readonly global::System.Collections.Generic.List<MapAreaPB> _mapAreaPB = new global::System.Collections.Generic.List<MapAreaPB>();
    [global::ProtoBuf.ProtoMember(11, Name=@"mapAreaPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MapAreaPB> mapAreaPB {
      get { return _mapAreaPB; }
    }
  
    private readonly global::System.Collections.Generic.List<MessageGroupPB> _messageGroupPB = new global::System.Collections.Generic.List<MessageGroupPB>();
    [global::ProtoBuf.ProtoMember(12, Name=@"messageGroupPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MessageGroupPB> messageGroupPB {
      get { return _messageGroupPB; }
    }
  
    private readonly global::System.Collections.Generic.List<MonsterPB> _monsterPB = new global::System.Collections.Generic.List<MonsterPB>();
    [global::ProtoBuf.ProtoMember(13, Name=@"monsterPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MonsterPB> monsterPB {
      get { return _monsterPB; }
    }
  
    private readonly global::System.Collections.Generic.List<ShopPB> _shopPB = new global::System.Collections.Generic.List<ShopPB>();
    [global::ProtoBuf.ProtoMember(14, Name=@"shopPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ShopPB> shopPB {
      get { return _shopPB; }
    }
  
    private readonly global::System.Collections.Generic.List<SoldierSkillPB> _soldierSkillPB = new global::System.Collections.Generic.List<SoldierSkillPB>();
    [global::ProtoBuf.ProtoMember(15, Name=@"soldierSkillPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SoldierSkillPB> soldierSkillPB {
      get { return _soldierSkillPB; }
    }
  
    private readonly global::System.Collections.Generic.List<SoldierPB> _soldierPB = new global::System.Collections.Generic.List<SoldierPB>();
    [global::ProtoBuf.ProtoMember(16, Name=@"soldierPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SoldierPB> soldierPB {
      get { return _soldierPB; }
    }
  
    private readonly global::System.Collections.Generic.List<SpriteNamePB> _spriteNamePB = new global::System.Collections.Generic.List<SpriteNamePB>();
    [global::ProtoBuf.ProtoMember(17, Name=@"spriteNamePB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SpriteNamePB> spriteNamePB {
      get { return _spriteNamePB; }
    }
  
    private readonly global::System.Collections.Generic.List<StuffPB> _stuffPB = new global::System.Collections.Generic.List<StuffPB>();
    [global::ProtoBuf.ProtoMember(18, Name=@"stuffPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<StuffPB> stuffPB {
      get { return _stuffPB; }
    }
  
    private readonly global::System.Collections.Generic.List<WorldButtonPB> _worldButtonPB = new global::System.Collections.Generic.List<WorldButtonPB>();
    [global::ProtoBuf.ProtoMember(19, Name=@"worldButtonPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<WorldButtonPB> worldButtonPB {
      get { return _worldButtonPB; }
    }
  
    private readonly global::System.Collections.Generic.List<WorldIndividaulFuncPB> _worldIndividaulFuncPB = new global::System.Collections.Generic.List<WorldIndividaulFuncPB>();
    [global::ProtoBuf.ProtoMember(20, Name=@"worldIndividaulFuncPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<WorldIndividaulFuncPB> worldIndividaulFuncPB {
      get { return _worldIndividaulFuncPB; }
    }
  
    private readonly global::System.Collections.Generic.List<WorldQueuePB> _worldQueuePB = new global::System.Collections.Generic.List<WorldQueuePB>();
    [global::ProtoBuf.ProtoMember(21, Name=@"worldQueuePB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<WorldQueuePB> worldQueuePB {
      get { return _worldQueuePB; }
    }
  
    private readonly global::System.Collections.Generic.List<WorldResPB> _worldResPB = new global::System.Collections.Generic.List<WorldResPB>();
    [global::ProtoBuf.ProtoMember(22, Name=@"worldResPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<WorldResPB> worldResPB {
      get { return _worldResPB; }
    }
  
    private readonly global::System.Collections.Generic.List<WorldPB> _worldPB = new global::System.Collections.Generic.List<WorldPB>();
    [global::ProtoBuf.ProtoMember(23, Name=@"worldPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<WorldPB> worldPB {
      get { return _worldPB; }
    }
  
    private readonly global::System.Collections.Generic.List<WorldFuncPB> _worldFuncPB = new global::System.Collections.Generic.List<WorldFuncPB>();
    [global::ProtoBuf.ProtoMember(24, Name=@"worldFuncPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<WorldFuncPB> worldFuncPB {
      get { return _worldFuncPB; }
    }
  
    private readonly global::System.Collections.Generic.List<CityGainPB> _cityGainPB = new global::System.Collections.Generic.List<CityGainPB>();
    [global::ProtoBuf.ProtoMember(25, Name=@"cityGainPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CityGainPB> cityGainPB {
      get { return _cityGainPB; }
    }
  
    private readonly global::System.Collections.Generic.List<SoundsPB> _soundsPB = new global::System.Collections.Generic.List<SoundsPB>();
    [global::ProtoBuf.ProtoMember(26, Name=@"soundsPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SoundsPB> soundsPB {
      get { return _soundsPB; }
    }
  
    private readonly global::System.Collections.Generic.List<BuildPositionGroupPB> _buildPositionGroupPB = new global::System.Collections.Generic.List<BuildPositionGroupPB>();
    [global::ProtoBuf.ProtoMember(27, Name=@"buildPositionGroupPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BuildPositionGroupPB> buildPositionGroupPB {
      get { return _buildPositionGroupPB; }
    }
  
    /// <summary>
    /// TaskPB rows travel here at tag 28 and also in TaskData at tag 1. Both shapes yield the same
    /// row type, but the outer bytes differ because the enclosing tag number differs.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TaskPB> _taskPB = new global::System.Collections.Generic.List<TaskPB>();
    [global::ProtoBuf.ProtoMember(28, Name=@"taskPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TaskPB> taskPB {
      get { return _taskPB; }
    }
  
    /// <summary>
    /// Starts null. It is created only when the serializer meets an unknown tag, or when a caller
    /// asks with createIfMissing set to true. It stores the unrecognised fields so that writing the
    /// object back out reproduces them, for example a tag 29 list from a newer producer.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, reachable only through an IExtensible
    /// reference. Passing the field by ref lets Extensible.GetExtensionObject create the extension
    /// lazily and store it in this instance.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Wraps one row list at tag 1. Talent and tech tables are not among TablePB's 28 lists, so they
  /// are decoded from their own wrapper messages like this one.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TalentGroupTypeData")]
  public class TalentGroupTypeData : global::ProtoBuf.IExtensible
  {
    public TalentGroupTypeData() {}

    /// <summary>
    /// This list follows the same append-on-decode rule as the TablePB lists: decoding twice onto
    /// one instance doubles its rows.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TalentGroupTypePB> _talentGroupTypePB = new global::System.Collections.Generic.List<TalentGroupTypePB>();
    [global::ProtoBuf.ProtoMember(1, Name=@"talentGroupTypePB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TalentGroupTypePB> talentGroupTypePB {
      get { return _talentGroupTypePB; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// A talent group row: four required columns plus two optional string columns that default to
  /// empty text.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TalentGroupTypePB")]
  public class TalentGroupTypePB : global::ProtoBuf.IExtensible
  {
    public TalentGroupTypePB() {}
    
    private int _ID;
    /// <summary>
    /// IsRequired = true makes protobuf-net write this field on every serialize, even when it holds
    /// 0, so a row with ID 0 still emits tag 1. TwosComplement encodes the int as a plain varint.
    /// Small non-negative values take one or two bytes, but a negative value such as -1 is
    /// sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// There is no initializer, so this is null after construction and stays null if the incoming
    /// bytes lack tag 2; readers must not assume a non-null string.
    /// </summary>
    private string _NameKey;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"NameKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string NameKey
    {
      get { return _NameKey; }
      set { _NameKey = value; }
    }
    private string _Icon;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Icon
    {
      get { return _Icon; }
      set { _Icon = value; }
    }
    /// <summary>
    /// Here Pos is an int, while TalentTechTypePB.Pos at tag 7 is a string, so the same column name
    /// has a different wire type in the two tables.
    /// </summary>
    private int _Pos;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Pos
    {
      get { return _Pos; }
      set { _Pos = value; }
    }
    /// <summary>
    /// The initializer and DefaultValue are both "". This pair makes a missing tag read back as "",
    /// and a value equal to "" is not written at all. The two must match. If DefaultValue were
    /// changed to "x" while the initializer stayed "", a row holding "x" would not be written and
    /// would read back as "".
    /// </summary>
    private string _OpenTree = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"OpenTree", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string OpenTree
    {
      get { return _OpenTree; }
      set { _OpenTree = value; }
    }
    /// <summary>
    /// Same optional pattern as OpenTree: an absent tag 6 yields "", and a value of "" produces no
    /// bytes on the wire.
    /// </summary>
    private string _OpenNeed = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"OpenNeed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string OpenNeed
    {
      get { return _OpenNeed; }
      set { _OpenNeed = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Single-list wrapper for talent tech level rows at tag 1; an empty message decodes to an empty
  /// list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TalentTechLevelData")]
  public class TalentTechLevelData : global::ProtoBuf.IExtensible
  {
    public TalentTechLevelData() {}
    
    private readonly global::System.Collections.Generic.List<TalentTechLevelPB> _talentTechLevelPB = new global::System.Collections.Generic.List<TalentTechLevelPB>();
    [global::ProtoBuf.ProtoMember(1, Name=@"talentTechLevelPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TalentTechLevelPB> talentTechLevelPB {
      get { return _talentTechLevelPB; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// A talent tech level row. All five columns are required, so each serialize writes every tag,
  /// and the two string columns stay null on a new instance until assigned.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TalentTechLevelPB")]
  public class TalentTechLevelPB : global::ProtoBuf.IExtensible
  {
    public TalentTechLevelPB() {}
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _NeedPlayerLv;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"NeedPlayerLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int NeedPlayerLv
    {
      get { return _NeedPlayerLv; }
      set { _NeedPlayerLv = value; }
    }
    private string _OpenDesc;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"OpenDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string OpenDesc
    {
      get { return _OpenDesc; }
      set { _OpenDesc = value; }
    }
    /// <summary>
    /// This is a 32-bit int column, so thresholds above int.MaxValue cannot be stored here, and
    /// negative values cost ten bytes on the wire.
    /// </summary>
    private int _NeedExp;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"NeedExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int NeedExp
    {
      get { return _NeedExp; }
      set { _NeedExp = value; }
    }
    /// <summary>
    /// The column is a required string kept as unparsed text; any structure inside it is
    /// interpreted outside these classes.
    /// </summary>
    private string _Attr;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Attr
    {
      get { return _Attr; }
      set { _Attr = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Single-list wrapper for talent tech type rows, stored at tag 1 like the other wrappers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TalentTechTypeData")]
  public class TalentTechTypeData : global::ProtoBuf.IExtensible
  {
    public TalentTechTypeData() {}

    private readonly global::System.Collections.Generic.List<TalentTechTypePB> _talentTechTypePB = new global::System.Collections.Generic.List<TalentTechTypePB>();
    [global::ProtoBuf.ProtoMember(1, Name=@"talentTechTypePB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TalentTechTypePB> talentTechTypePB {
      get { return _talentTechTypePB; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// A talent tech type row with eleven required columns, numbered 1 to 11 in declaration order.
  /// ChildNode, OpenTech and FatherNode are plain strings, so node links between rows are not
  /// checked or resolved here.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TalentTechTypePB")]
  public class TalentTechTypePB : global::ProtoBuf.IExtensible
  {
    public TalentTechTypePB() {}
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _Tree;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Tree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Tree
    {
      get { return _Tree; }
      set { _Tree = value; }
    }
    private string _NameKey;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"NameKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string NameKey
    {
      get { return _NameKey; }
      set { _NameKey = value; }
    }
    private string _DescKey;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"DescKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string DescKey
    {
      get { return _DescKey; }
      set { _DescKey = value; }
    }
    private string _Icon;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Icon
    {
      get { return _Icon; }
      set { _Icon = value; }
    }
    /// <summary>
    /// This value is stored as given. Nothing in this class relates it to the number of
    /// TalentTechLevelPB rows or bounds it against them.
    /// </summary>
    private int _MaxLv;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"MaxLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MaxLv
    {
      get { return _MaxLv; }
      set { _MaxLv = value; }
    }
    /// <summary>
    /// This column is a string, unlike the int Pos in TalentGroupTypePB, so code that copies one
    /// into the other must convert it.
    /// </summary>
    private string _Pos;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Pos
    {
      get { return _Pos; }
      set { _Pos = value; }
    }
    private string _ChildNode;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"ChildNode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ChildNode
    {
      get { return _ChildNode; }
      set { _ChildNode = value; }
    }
    private string _OpenTech;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"OpenTech", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string OpenTech
    {
      get { return _OpenTech; }
      set { _OpenTech = value; }
    }
    /// <summary>
    /// This is a required int written even when 0. Its meaning is not decided by this class; it is
    /// just carried from the table.
    /// </summary>
    private int _Initiative;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"Initiative", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Initiative
    {
      get { return _Initiative; }
      set { _Initiative = value; }
    }
    private string _FatherNode;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"FatherNode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string FatherNode
    {
      get { return _FatherNode; }
      set { _FatherNode = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Single-list wrapper for task rows at tag 1, holding the same TaskPB type that TablePB carries
  /// at tag 28.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaskData")]
  public class TaskData : global::ProtoBuf.IExtensible
  {
    public TaskData() {}

    private readonly global::System.Collections.Generic.List<TaskPB> _taskPB = new global::System.Collections.Generic.List<TaskPB>();
    [global::ProtoBuf.ProtoMember(1, Name=@"taskPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TaskPB> taskPB {
      get { return _taskPB; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Declaration order differs from tag order here: Note uses tag 6 and is declared before
  /// ShortNote at tag 5. protobuf-net matches and writes fields by tag number, so member order has
  /// no wire effect. Swapping the two numbers would swap the two texts in existing data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaskPB")]
  public class TaskPB : global::ProtoBuf.IExtensible
  {
    public TaskPB() {}
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// This is a repeated int without IsPacked, so protobuf-net writes each element as its own tag
    /// 2 varint. For example, [4, 7] becomes the bytes 0x10 0x04 0x10 0x07, where 0x10 is field 2
    /// with wire type 0. Element order is preserved, and on decode the values are appended to the
    /// list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _Nextid = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"Nextid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> Nextid {
      get { return _Nextid; }
    }
  
    private int _Type;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    /// <summary>
    /// The icon column is an int here, whereas other tables in this file store icons as strings.
    /// </summary>
    private int _Taskicon;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Taskicon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Taskicon
    {
      get { return _Taskicon; }
      set { _Taskicon = value; }
    }
    /// <summary>
    /// Tag 6 is placed before tag 5 in the source, but it is encoded after it, because encoding
    /// follows tag numbers.
    /// </summary>
    private string _Note;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Note", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Note
    {
      get { return _Note; }
      set { _Note = value; }
    }
    private string _ShortNote;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ShortNote", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ShortNote
    {
      get { return _ShortNote; }
      set { _ShortNote = value; }
    }
    /// <summary>
    /// This is a list of nested ItemField messages under tag 7; each reward is a separate
    /// length-delimited entry. Like every list here, it has no setter, and decoding appends to it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::SoltaTo.PB.Table.ItemField> _Reward = new global::System.Collections.Generic.List<global::SoltaTo.PB.Table.ItemField>();
    [global::ProtoBuf.ProtoMember(7, Name=@"Reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::SoltaTo.PB.Table.ItemField> Reward {
      get { return _Reward; }
    }
  
    /// <summary>
    /// This required string has no initializer, so a TaskPB built in code has a null Jump until it
    /// is assigned.
    /// </summary>
    private string _Jump;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Jump", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Jump
    {
      get { return _Jump; }
      set { _Jump = value; }
    }
    /// <summary>
    /// This is a repeated string list under tag 9. Each element is written as its own
    /// length-prefixed entry, so a list of two conditions produces two tag 9 entries in order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _Condition = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(9, Name=@"Condition", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> Condition {
      get { return _Condition; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Single-list wrapper for tech level rows at tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TechLevelData")]
  public class TechLevelData : global::ProtoBuf.IExtensible
  {
    public TechLevelData() {}

    private readonly global::System.Collections.Generic.List<TechLevelPB> _techLevelPB = new global::System.Collections.Generic.List<TechLevelPB>();
    [global::ProtoBuf.ProtoMember(1, Name=@"techLevelPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TechLevelPB> techLevelPB {
      get { return _techLevelPB; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// A tech level row. It mixes scalar ints, an unpacked int list, a string, and three required
  /// nested messages.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TechLevelPB")]
  public class TechLevelPB : global::ProtoBuf.IExtensible
  {
    public TechLevelPB() {}
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// This works the same way as TaskPB.Nextid: an unpacked repeated int, appended on decode, with
    /// any count including zero.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _NeedTechLv = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"NeedTechLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> NeedTechLv {
      get { return _NeedTechLv; }
    }
  
    /// <summary>
    /// This is a required int column written even when 0.
    /// </summary>
    private int _NeedOtherConditions;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"NeedOtherConditions", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int NeedOtherConditions
    {
      get { return _NeedOtherConditions; }
      set { _NeedOtherConditions = value; }
    }
    private string _OpenDesc;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"OpenDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string OpenDesc
    {
      get { return _OpenDesc; }
      set { _OpenDesc = value; }
    }
    /// <summary>
    /// This column is stored as a raw int and written on every serialize; any unit or conversion is
    /// applied by the code that reads it.
    /// </summary>
    private int _UpCD;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"UpCD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int UpCD
    {
      get { return _UpCD; }
      set { _UpCD = value; }
    }
    /// <summary>
    /// This is a nested message field with no initializer, so it is null on a new instance and is
    /// set only when the decoded bytes contain tag 6. The same holds for NeedResources and Power.
    /// </summary>
    private global::SoltaTo.PB.Table.AddAttributeField _Attr;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::SoltaTo.PB.Table.AddAttributeField Attr
    {
      get { return _Attr; }
      set { _Attr = value; }
    }
    /// <summary>
    /// This holds a single ItemList message under tag 7, rather than a list of entries at the row
    /// level; any repetition lives inside ItemList.
    /// </summary>
    private global::SoltaTo.PB.Table.ItemList _NeedResources;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"NeedResources", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::SoltaTo.PB.Table.ItemList NeedResources
    {
      get { return _NeedResources; }
      set { _NeedResources = value; }
    }
    /// <summary>
    /// This field uses the same AddAttributeField type as Attr but its own tag 8, so the two fields
    /// decode independently, and either can be present without the other.
    /// </summary>
    private global::SoltaTo.PB.Table.AddAttributeField _Power;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Power", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::SoltaTo.PB.Table.AddAttributeField Power
    {
      get { return _Power; }
      set { _Power = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Single-list wrapper for tech type rows at tag 1. Like the other wrappers, it keeps unknown
  /// tags through its extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TechTypeData")]
  public class TechTypeData : global::ProtoBuf.IExtensible
  {
    public TechTypeData() {}

    /// <summary>
    /// This list is readonly and appended on decode. Reusing one TechTypeData instance for a second
    /// decode keeps the first decode's rows as well.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TechTypePB> _techTypePB = new global::System.Collections.Generic.List<TechTypePB>();
    [global::ProtoBuf.ProtoMember(1, Name=@"techTypePB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TechTypePB> techTypePB {
      get { return _techTypePB; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  #endregion

}
