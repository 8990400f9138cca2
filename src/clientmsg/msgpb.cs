/*
 * Declares protobuf-net message contracts in the clientmsg namespace, and suppresses the
 * missing-XML-documentation warning for their public members. Each class is a plain data holder:
 * its properties map to numbered protobuf fields and, in parallel, to XML elements whose Order
 * repeats the same numbers. A serializer reads the ProtoMember tags to encode each property,
 * writing scalars as varints and nested or repeated messages as length-delimited fields. Three
 * classes declare no fields, so their type alone is the content. Every class also implements
 * IExtensible through a private extensionObject slot, which keeps field numbers not declared here
 * across a read and write.
 */
#pragma warning disable 1591

#region Designer generated code

namespace clientmsg {
  
  #region Messages

  /// <summary>
  /// Mixes scalar fields at tags 1, 2, 6 and 7 with three repeated toUserPVPFightData lists at tags
  /// 3 to 5; the gaps in scalar numbering are not a problem, since a reader matches fields by tag,
  /// not by position.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"msgWorldBossFightRes")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="msgWorldBossFightRes")]
  public class msgWorldBossFightRes : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The public parameterless constructor is what XmlSerializer needs to create an instance
    /// before filling its elements; protobuf-net can use it the same way.
    /// </summary>
    public msgWorldBossFightRes() {}
    
    private uint _curr_hp;
    /// <summary>
    /// Tag 1 with TwosComplement on a uint is a plain varint, so 300 goes out as key byte 0x08
    /// followed by 0xAC 0x02. Because IsRequired is false and the default is 0, both protobuf-net
    /// and XmlSerializer leave a 0 out, and a reader then keeps the field's initial 0, so zero and
    /// absent cannot be told apart.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"curr_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElement(@"curr_hp", Order = 1)]
    public uint curr_hp {
      get { return _curr_hp; }
      set { _curr_hp = value; }
    }
    private uint _index;
    /// <summary>
    /// Field 2 as a varint uses key byte 0x10; values below 128 take one payload byte, e.g. index 5
    /// becomes 0x10 0x05.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElement(@"index", Order = 2)]
    public uint index {
      get { return _index; }
      set { _index = value; }
    }
    /// <summary>
    /// Starts as an empty list so callers can Add without a null check. An empty list writes
    /// nothing, and each element is written as its own length-delimited field with key byte 0x1A
    /// (field 3, wire type 2), in list order.
    /// </summary>
    private global::System.Collections.Generic.List<global::clientmsg.toUserPVPFightData> _guard_one = new global::System.Collections.Generic.List<global::clientmsg.toUserPVPFightData>();
    [global::ProtoBuf.ProtoMember(3, Name=@"guard_one", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement(@"guard_one", Order = 3)]
    public global::System.Collections.Generic.List<global::clientmsg.toUserPVPFightData> guard_one {
      // When deserializing into an existing instance, protobuf-net appends incoming elements to
      // the list it finds here instead of replacing it, so reusing an object for a second read
      // accumulates entries.
      get { return _guard_one; }
      // Assigning null removes the empty-list guarantee from the initializer; any later Add on
      // this property would then throw NullReferenceException.
      set { _guard_one = value; }
    }
  	
    /// <summary>
    /// Same element type as guard_one but its own tag 4 (key byte 0x22), so the three lists never
    /// mix on the wire even though they hold the same kind of entry.
    /// </summary>
    private global::System.Collections.Generic.List<global::clientmsg.toUserPVPFightData> _guard_second = new global::System.Collections.Generic.List<global::clientmsg.toUserPVPFightData>();
    [global::ProtoBuf.ProtoMember(4, Name=@"guard_second", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement(@"guard_second", Order = 4)]
    public global::System.Collections.Generic.List<global::clientmsg.toUserPVPFightData> guard_second {
      get { return _guard_second; }
      set { _guard_second = value; }
    }
  	
    /// <summary>
    /// Tag 5, key byte 0x2A; like the other two lists it has no DefaultValue because a repeated
    /// field is simply absent when empty.
    /// </summary>
    private global::System.Collections.Generic.List<global::clientmsg.toUserPVPFightData> _guard_third = new global::System.Collections.Generic.List<global::clientmsg.toUserPVPFightData>();
    [global::ProtoBuf.ProtoMember(5, Name=@"guard_third", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement(@"guard_third", Order = 5)]
    public global::System.Collections.Generic.List<global::clientmsg.toUserPVPFightData> guard_third {
      get { return _guard_third; }
      set { _guard_third = value; }
    }
  	
    private bool _crazy;
    /// <summary>
    /// A bool with Default format is a varint 0 or 1. False equals the declared default and is
    /// omitted, so only true produces bytes: 0x30 0x01 for field 6.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"crazy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    [global::System.Xml.Serialization.XmlElement(@"crazy", Order = 6)]
    public bool crazy {
      get { return _crazy; }
      set { _crazy = value; }
    }
    private uint _cur_rank;
    /// <summary>
    /// Tag 7 gives key byte 0x38; a rank of 0 is indistinguishable from no rank on the receiving
    /// side.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"cur_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElement(@"cur_rank", Order = 7)]
    public uint cur_rank {
      get { return _cur_rank; }
      set { _cur_rank = value; }
    }
    /// <summary>
    /// Holds the raw data for field numbers this class does not declare. It stays null until
    /// GetExtensionObject is asked with createIfMissing true, which protobuf-net does while reading
    /// when it meets such a field.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so it is reachable only through an IExtensible reference. With
    /// createIfMissing false and no unknown data it returns null; with true it allocates the slot
    /// once and stores it back through the ref.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries two varint scalars plus one nested ChecKWG message; the nested message is the only
  /// reference-typed member here that may be null.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"msgWorldBossFightEnd")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="msgWorldBossFightEnd")]
  public class msgWorldBossFightEnd : global::ProtoBuf.IExtensible {
    public msgWorldBossFightEnd() {}
    
    private uint _boss_damage;
    /// <summary>
    /// Tag numbers are per contract, so boss_damage sharing tag 1 with msgWorldBossFightEndRes is a
    /// matter of matching field layout, not a shared definition.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"boss_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElement(@"boss_damage", Order = 1)]
    public uint boss_damage {
      get { return _boss_damage; }
      set { _boss_damage = value; }
    }
    private uint _check;
    /// <summary>
    /// Like the other uint fields, a 0 here is omitted and arrives as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"check", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElement(@"check", Order = 2)]
    public uint check {
      get { return _check; }
      set { _check = value; }
    }
    /// <summary>
    /// Starts null, and DefaultValue(null) keeps a null reference off the wire. When set, it is
    /// written as a length-delimited field with key byte 0x1A containing the ChecKWG's own encoded
    /// fields. After reading a message without field 3 this is still null, so readers must check
    /// before dereferencing.
    /// </summary>
    private global::clientmsg.ChecKWG _check_wg = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"check_wg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::System.Xml.Serialization.XmlElement(@"check_wg", Order = 3)]
    public global::clientmsg.ChecKWG check_wg {
      get { return _check_wg; }
      set { _check_wg = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Shares tag 1 boss_damage with msgWorldBossFightEnd, then adds a bool at tag 2 and a rank at
  /// tag 3.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"msgWorldBossFightEndRes")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="msgWorldBossFightEndRes")]
  public class msgWorldBossFightEndRes : global::ProtoBuf.IExtensible {
    public msgWorldBossFightEndRes() {}
    
    private uint _boss_damage;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"boss_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElement(@"boss_damage", Order = 1)]
    public uint boss_damage {
      get { return _boss_damage; }
      set { _boss_damage = value; }
    }
    private bool _killer;
    /// <summary>
    /// Only true is written, as 0x10 0x01; false and absent read back the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"killer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    [global::System.Xml.Serialization.XmlElement(@"killer", Order = 2)]
    public bool killer {
      get { return _killer; }
      set { _killer = value; }
    }
    private uint _cur_rank;
    /// <summary>
    /// cur_rank sits at tag 3 here but at tag 7 in msgWorldBossFightRes; code copying values
    /// between these classes must keep each contract's own number rather than assume one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cur_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElement(@"cur_rank", Order = 3)]
    public uint cur_rank {
      get { return _cur_rank; }
      set { _cur_rank = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no fields, so it serializes to zero bytes and only its type carries meaning; any
  /// fields a sender does include end up in the extension object.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"msgWorldBossRank")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="msgWorldBossRank")]
  public class msgWorldBossRank : global::ProtoBuf.IExtensible {
    /// <summary>
    /// With no fields to set, constructing this and serializing it is the whole use.
    /// </summary>
    public msgWorldBossRank() {}
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pairs a scalar self_rank with a repeated BossRank list.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"msgWorldBossRankRes")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="msgWorldBossRankRes")]
  public class msgWorldBossRankRes : global::ProtoBuf.IExtensible {
    public msgWorldBossRankRes() {}
    
    private uint _self_rank;
    /// <summary>
    /// self_rank of 0 is omitted, so a receiver cannot distinguish a zero rank from one that was
    /// never sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"self_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElement(@"self_rank", Order = 1)]
    public uint self_rank {
      get { return _self_rank; }
      set { _self_rank = value; }
    }
    /// <summary>
    /// Repeated fields keep element order on the wire, so after a read index 0 is the first
    /// BossRank the sender wrote; an empty list writes nothing and reads back as the empty initial
    /// list.
    /// </summary>
    private global::System.Collections.Generic.List<global::clientmsg.BossRank> _boss_rank = new global::System.Collections.Generic.List<global::clientmsg.BossRank>();
    [global::ProtoBuf.ProtoMember(2, Name=@"boss_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement(@"boss_rank", Order = 2)]
    public global::System.Collections.Generic.List<global::clientmsg.BossRank> boss_rank {
      get { return _boss_rank; }
      set { _boss_rank = value; }
    }
  	private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds a single varint at tag 1; a buff_id of 0 produces an empty payload.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"msgWorldBossBuff")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="msgWorldBossBuff")]
  public class msgWorldBossBuff : global::ProtoBuf.IExtensible {
    public msgWorldBossBuff() {}
    
    private uint _buff_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElement(@"buff_id", Order = 1)]
    public uint buff_id {
      get { return _buff_id; }
      set { _buff_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same shape and tag as msgWorldBossBuff, so the bytes of one would decode as the other; only
  /// the chosen type tells them apart.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"msgWorldBossBuffRes")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="msgWorldBossBuffRes")]
  public class msgWorldBossBuffRes : global::ProtoBuf.IExtensible {
    public msgWorldBossBuffRes() {}
    
    private uint _buff_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElement(@"buff_id", Order = 1)]
    public uint buff_id {
      get { return _buff_id; }
      set { _buff_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One varint at tag 1; index 0 yields an empty message.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"msgSpotGold")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="msgSpotGold")]
  public class msgSpotGold : global::ProtoBuf.IExtensible {
    public msgSpotGold() {}
    
    private uint _index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElement(@"index", Order = 1)]
    public uint index {
      get { return _index; }
      set { _index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two varint fields at tags 1 and 2; if both are 0 the encoded message is empty, and a reader
  /// sees parameter and gold_num both as 0.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"msgSpotGoldRes")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="msgSpotGoldRes")]
  public class msgSpotGoldRes : global::ProtoBuf.IExtensible {
    public msgSpotGoldRes() {}
    
    private uint _parameter;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"parameter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElement(@"parameter", Order = 1)]
    public uint parameter {
      get { return _parameter; }
      set { _parameter = value; }
    }
    private uint _gold_num;
    /// <summary>
    /// Key byte 0x10; e.g. gold_num 1000 goes out as 0x10 0xE8 0x07.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gold_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElement(@"gold_num", Order = 2)]
    public uint gold_num {
      get { return _gold_num; }
      set { _gold_num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Shares its layout, a single uint at tag 1, with msgSpotGold and msgSignInBox.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"msgBuyAction")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="msgBuyAction")]
  public class msgBuyAction : global::ProtoBuf.IExtensible {
    public msgBuyAction() {}
    
    private uint _index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElement(@"index", Order = 1)]
    public uint index {
      get { return _index; }
      set { _index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// No fields, so it serializes to zero bytes; unknown incoming fields are kept in the extension
  /// object.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"msgBuyActionRes")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="msgBuyActionRes")]
  public class msgBuyActionRes : global::ProtoBuf.IExtensible {
    public msgBuyActionRes() {}
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Combines a uint at tag 1 with a ulong at tag 2.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"msgRefreshAction")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="msgRefreshAction")]
  public class msgRefreshAction : global::ProtoBuf.IExtensible {
    public msgRefreshAction() {}
    
    private uint _action;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElement(@"action", Order = 1)]
    public uint action {
      get { return _action; }
      set { _action = value; }
    }
    private ulong _action_check_time;
    /// <summary>
    /// A ulong with TwosComplement is still an unsigned varint: 1000 encodes as 0x10 0xE8 0x07, and
    /// values at or above 2^63 take the full ten payload bytes. Zero is omitted like the other
    /// defaults.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"action_check_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    [global::System.Xml.Serialization.XmlElement(@"action_check_time", Order = 2)]
    public ulong action_check_time {
      get { return _action_check_time; }
      set { _action_check_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Fieldless, so an encoded instance is empty and the type alone carries the request.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"msgSignIn")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="msgSignIn")]
  public class msgSignIn : global::ProtoBuf.IExtensible {
    public msgSignIn() {}
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Three varint fields at tags 1 to 3, one ulong and two uint.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"msgSignInRes")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="msgSignInRes")]
  public class msgSignInRes : global::ProtoBuf.IExtensible {
    public msgSignInRes() {}
    
    private ulong _sign_time;
    /// <summary>
    /// Same ulong varint rules as action_check_time, with key byte 0x08; a value of 0 is not
    /// written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sign_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    [global::System.Xml.Serialization.XmlElement(@"sign_time", Order = 1)]
    public ulong sign_time {
      get { return _sign_time; }
      set { _sign_time = value; }
    }
    private uint _sign_num;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sign_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElement(@"sign_num", Order = 2)]
    public uint sign_num {
      get { return _sign_num; }
      set { _sign_num = value; }
    }
    private uint _vip_lv;
    /// <summary>
    /// Key byte 0x18 for tag 3; an omitted field and a value of 0 read back the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"vip_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElement(@"vip_lv", Order = 3)]
    public uint vip_lv {
      get { return _vip_lv; }
      set { _vip_lv = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One varint at tag 1, where box_index 0 is omitted and reads back as 0.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"msgSignInBox")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="msgSignInBox")]
  public class msgSignInBox : global::ProtoBuf.IExtensible {
    public msgSignInBox() {}
    
    private uint _box_index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"box_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElement(@"box_index", Order = 1)]
    public uint box_index {
      get { return _box_index; }
      set { _box_index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion
  
}

#endregion Designer generated code
