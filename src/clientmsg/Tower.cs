/*
 * Declares protobuf-net wire contracts for tower messages, each also mapped for XML serialization
 * with matching element names and order. Values sit in private backing fields behind plain
 * properties, so serializers read and write them directly with no checks. Four classes carry no
 * fields and serialize to an empty payload unless extension data is present. Every class holds an
 * extension object that protobuf-net fills with fields it does not recognise, so those fields
 * survive a read-then-write round trip.
 */
namespace clientmsg
{
  /// <summary>
  /// msgTowerFightEndRes
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgTowerFightEndRes")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "msgTowerFightEndRes")]
  public partial class msgTowerFightEndRes : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net needs this parameterless constructor to create the instance before it assigns
    /// the decoded fields.
    /// </summary>
    public msgTowerFightEndRes() {}
    
    /// <summary>
    /// With DefaultValue(0), protobuf-net skips this field when it is zero. A reader that finds no
    /// tag 1 also gets 0, so zero and absent cannot be told apart.
    /// </summary>
    private uint _curr_layer = default(uint);
    /// <summary>
    /// TwosComplement on a uint gives a plain varint: a value of 5 takes one byte and 300 takes
    /// two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"curr_layer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElementAttribute("curr_layer", Order = 1)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint curr_layer
    {
      get { return _curr_layer; }
      set { _curr_layer = value; }
    }
    /// <summary>
    /// Tag 2 follows the same rule as tag 1: a zero time is not written, and a missing one reads
    /// back as 0.
    /// </summary>
    private uint _curr_layer_time = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"curr_layer_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElementAttribute("curr_layer_time", Order = 2)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint curr_layer_time
    {
      get { return _curr_layer_time; }
      set { _curr_layer_time = value; }
    }
    /// <summary>
    /// Stays null when tag 3 is absent from the input, so code reading a decoded message must check
    /// for null before using the reward.
    /// </summary>
    private clientmsg.TowerReward _tower_reward = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tower_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElementAttribute("tower_reward", Order = 3)]
    [global::System.ComponentModel.DefaultValue(default(TowerReward))]
    public clientmsg.TowerReward tower_reward
    {
      get { return _tower_reward; }
      set { _tower_reward = value; }
    }
    /// <summary>
    /// A false result is not written, so a receiver cannot tell a loss from a message that omitted
    /// tag 4.
    /// </summary>
    private bool _win = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"win", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::System.Xml.Serialization.XmlElementAttribute("win", Order = 4)]
    public bool win
    {
      get { return _win; }
      set { _win = value; }
    }
    /// <summary>
    /// Tag 5 here, while the same-named field in msgGetTowerRewardRes uses tag 3. Tags are per
    /// message, and changing either one breaks decoding against peers that keep the old number.
    /// </summary>
    private uint _add_gold_num = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"add_gold_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElementAttribute("add_gold_num", Order = 5)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint add_gold_num
    {
      get { return _add_gold_num; }
      set { _add_gold_num = value; }
    }
    
    /// <summary>
    /// Starts null; Extensible.GetExtensionObject creates it only when createIfMissing is true, so
    /// a message without unknown fields carries no extension storage.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgGetTowerReward")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "msgGetTowerReward")]
  public partial class msgGetTowerReward : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Has no fields, so an instance encodes to zero bytes and any received content ends up only in
    /// the extension object.
    /// </summary>
    public msgGetTowerReward() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// msgGetTowerRewardRes
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgGetTowerRewardRes")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "msgGetTowerRewardRes")]
  public partial class msgGetTowerRewardRes : global::ProtoBuf.IExtensible
  {
    public msgGetTowerRewardRes() {}
    
    /// <summary>
    /// Null when tag 1 is missing, as in msgTowerFightEndRes, where the same type travels under tag
    /// 3.
    /// </summary>
    private clientmsg.TowerReward _tower_reward = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tower_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(TowerReward))]
    [global::System.Xml.Serialization.XmlElementAttribute("tower_reward", Order = 1)]
    public clientmsg.TowerReward tower_reward
    {
      get { return _tower_reward; }
      set { _tower_reward = value; }
    }
    /// <summary>
    /// Also null unless tag 2 was present. The reward and the tower data are decoded independently,
    /// so either can be set without the other.
    /// </summary>
    private clientmsg.CharTowerData _char_tower_data = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"char_tower_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElementAttribute("char_tower_data", Order = 2)]
    [global::System.ComponentModel.DefaultValue(default(CharTowerData))]
    public clientmsg.CharTowerData char_tower_data
    {
      get { return _char_tower_data; }
      set { _char_tower_data = value; }
    }
    /// <summary>
    /// Zero is not written, so a response that adds no gold leaves out tag 3 entirely.
    /// </summary>
    private uint _add_gold_num = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"add_gold_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElementAttribute("add_gold_num", Order = 3)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint add_gold_num
    {
      get { return _add_gold_num; }
      set { _add_gold_num = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgTowerRefresh")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "msgTowerRefresh")]
  public partial class msgTowerRefresh : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Has no fields; only the message type distinguishes it from the other empty classes here.
    /// </summary>
    public msgTowerRefresh() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgTowerRefreshRes")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "msgTowerRefreshRes")]
  public partial class msgTowerRefreshRes : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Has no fields, so an empty payload is a complete, valid instance.
    /// </summary>
    public msgTowerRefreshRes() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgTowerRank")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "msgTowerRank")]
  public partial class msgTowerRank : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Has no fields, and decoding any payload yields a default instance plus whatever unknown
    /// fields the extension object keeps.
    /// </summary>
    public msgTowerRank() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
