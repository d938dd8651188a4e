/*
 * Describes one MonsterPB row as a protobuf-net message that mixes required scalar ints with four
 * repeated fields: two string lists, a list of nested TroopsField messages and an int list. The
 * repeated fields are getter-only lists created at construction, so decoding adds to them and an
 * absent field leaves an empty list. Unknown tags are held in extensionObject and written back on
 * serialization.
 */
namespace SoltaTo.PB.Table
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MonsterPB")]
  public partial class MonsterPB : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"ID")]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _Type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"Type")]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    private readonly global::System.Collections.Generic.List<string> _LeaderIcon = new global::System.Collections.Generic.List<string>();
    /// <summary>
    /// Each string in LeaderIcon is written as its own tag-3 entry. An empty list writes nothing,
    /// and reading the row back yields an empty list rather than null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"LeaderIcon")]
    public global::System.Collections.Generic.List<string> LeaderIcon
    {
      get { return _LeaderIcon; }
    }
  
    private readonly global::System.Collections.Generic.List<string> _Dic = new global::System.Collections.Generic.List<string>();
    /// <summary>
    /// Dic uses the same repeated-string encoding under tag 4 and keeps element order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"Dic")]
    public global::System.Collections.Generic.List<string> Dic
    {
      get { return _Dic; }
    }
  
    private readonly global::System.Collections.Generic.List<TroopsField> _Troops = new global::System.Collections.Generic.List<TroopsField>();
    /// <summary>
    /// Each TroopsField is written as a separate length-delimited tag-5 entry; two troops produce
    /// two entries, decoded back in the same order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"Troops")]
    public global::System.Collections.Generic.List<TroopsField> Troops
    {
      get { return _Troops; }
    }
  
    private int _FirstDrop;
    /// <summary>
    /// The four drop fields, tags 6 to 9, are independent required ints, and each is written even
    /// when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"FirstDrop")]
    public int FirstDrop
    {
      get { return _FirstDrop; }
      set { _FirstDrop = value; }
    }
    private int _LoseDrop;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"LoseDrop")]
    public int LoseDrop
    {
      get { return _LoseDrop; }
      set { _LoseDrop = value; }
    }
    private int _VictoryDrop;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"VictoryDrop")]
    public int VictoryDrop
    {
      get { return _VictoryDrop; }
      set { _VictoryDrop = value; }
    }
    private int _KillDrop;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"KillDrop")]
    public int KillDrop
    {
      get { return _KillDrop; }
      set { _KillDrop = value; }
    }
    private int _RecommendPower;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"RecommendPower")]
    public int RecommendPower
    {
      get { return _RecommendPower; }
      set { _RecommendPower = value; }
    }
    private readonly global::System.Collections.Generic.List<int> _ViewDrop = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Not packed: each int in ViewDrop carries its own key byte, so three values under 127 take 3
    /// × (1 + 1) = 6 bytes rather than sharing one packed block.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"ViewDrop")]
    public global::System.Collections.Generic.List<int> ViewDrop
    {
      get { return _ViewDrop; }
    }
  
    private int _Enargy;
    /// <summary>
    /// Required int under tag 12, with key byte (12 &lt;&lt; 3) | 0 = 96.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"Enargy")]
    public int Enargy
    {
      get { return _Enargy; }
      set { _Enargy = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
