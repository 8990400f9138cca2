/*
 * Defines protobuf-net message contracts, also mapped for XmlSerializer. They cover event
 * definitions, a user's per-event progress, arena rank lists, payment and report records, server
 * list entries, VIP award state and platform role lists. Each class is a plain set of fields
 * behind get/set properties. The ProtoMember tag numbers fix the wire layout, and the XmlElement
 * Order values fix the XML element sequence. Messages nest through typed fields and lists:
 * UserEventInfo holds UserEventData entries, each holding UserEventAwardData entries, and both of
 * those hold UserCheckItem lists; EventJJCRank holds JJCRank rows and PlatformRoleList holds
 * PlatformRole rows. Every class implements IExtensible, so fields with unknown tags met while
 * reading are kept in a lazily created extension object and written out again; no class checks or
 * relates its values.
 */
namespace clientmsg
{
    /// <summary>
    /// Event definition: identity, kind, display text, two time windows, an active flag, a priority
    /// and an optional EventBinInfo payload. The ProtoContract Name and XmlType TypeName fix the
    /// schema name apart from the C# class name; on the protobuf wire only the tag numbers appear.
    /// </summary>
    [System.Serializable, ProtoBuf.ProtoContract(Name=@"Event"), System.Xml.Serialization.XmlTypeAttribute(TypeName="Event")]
    public class Event : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each backing field starts at the value named in its DefaultValueAttribute. Keep the two
        /// equal: protobuf-net skips writing a member equal to its DefaultValue, and a reader that
        /// finds the field absent keeps the initializer, so a mismatch would change the value
        /// across a round trip.
        /// </summary>
        private uint _ID = default(uint);

        /// <summary>
        /// Tag 1 as a varint (TwosComplement on an unsigned type is the plain varint form): an ID
        /// of 300 costs the key byte plus two value bytes, and an ID of 0 is not written at all.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ID", Order=1), System.ComponentModel.DefaultValueAttribute(default(uint)), ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"ID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint ID
        {
            get { return this._ID; }
            set { this._ID = value; }
        }
        /// <summary>
        /// The initializer and the attribute on the next property name the same EventType member,
        /// so an Event whose type is EventType_Login is sent without field 2, and an Event received
        /// without field 2 reads back as EventType_Login.
        /// </summary>
        private clientmsg.EventType _type = clientmsg.EventType.EventType_Login;

        [System.Xml.Serialization.XmlElementAttribute("type", Order=2), System.ComponentModel.DefaultValueAttribute(clientmsg.EventType.EventType_Login), ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"type", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public global::clientmsg.EventType type
        {
            get { return this._type; }
            set { this._type = value; }
        }
        /// <summary>
        /// Empty string is both initializer and declared default, so a blank name is left off the
        /// wire and a missing name reads back as empty rather than null; describe at tag 4 behaves
        /// the same way.
        /// </summary>
        private string _name = "";

        /// <summary>
        /// XmlSerializer requires that once any member of a type sets Order, every serialized
        /// member of that type sets it. A new property therefore needs both an unused ProtoMember
        /// tag and its own Order value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("name", Order=3), System.ComponentModel.DefaultValueAttribute(""), ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"name", DataFormat=ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        private string _describe = "";

        [System.Xml.Serialization.XmlElementAttribute("describe", Order=4), System.ComponentModel.DefaultValueAttribute(""), ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"describe", DataFormat=ProtoBuf.DataFormat.Default)]
        public string describe
        {
            get { return this._describe; }
            set { this._describe = value; }
        }
        /// <summary>
        /// beginTime and endTime (tags 5 and 6) get no unit or ordering check here. Zero is the
        /// default and is not sent, so a receiver cannot tell an unset time from an explicit 0.
        /// </summary>
        private ulong _beginTime = default(ulong);

        /// <summary>
        /// Changing or reusing a tag number breaks decoding of data written with the old number,
        /// because only the number, not the Name text, is on the wire.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("beginTime", Order=5), System.ComponentModel.DefaultValueAttribute(default(ulong)), ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"beginTime", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public ulong beginTime
        {
            get { return this._beginTime; }
            set { this._beginTime = value; }
        }
        private ulong _endTime = default(ulong);

        [System.Xml.Serialization.XmlElementAttribute("endTime", Order=6), System.ComponentModel.DefaultValueAttribute(default(ulong)), ProtoBuf.ProtoMember(6, IsRequired=false, Name=@"endTime", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public ulong endTime
        {
            get { return this._endTime; }
            set { this._endTime = value; }
        }
        /// <summary>
        /// Since false is the default, field 7 reaches the wire only when active is true.
        /// </summary>
        private bool _active = default(bool);

        [System.Xml.Serialization.XmlElementAttribute("active", Order=7), System.ComponentModel.DefaultValueAttribute(default(bool)), ProtoBuf.ProtoMember(7, IsRequired=false, Name=@"active", DataFormat=ProtoBuf.DataFormat.Default)]
        public bool active
        {
            get { return this._active; }
            set { this._active = value; }
        }
        /// <summary>
        /// The award window (tags 8 and 9) is stored apart from beginTime/endTime, and nothing in
        /// this class relates the two windows to each other.
        /// </summary>
        private ulong _awardBeginTime = default(ulong);

        [System.Xml.Serialization.XmlElementAttribute("awardBeginTime", Order=8), System.ComponentModel.DefaultValueAttribute(default(ulong)), ProtoBuf.ProtoMember(8, IsRequired=false, Name=@"awardBeginTime", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public ulong awardBeginTime
        {
            get { return this._awardBeginTime; }
            set { this._awardBeginTime = value; }
        }
        private ulong _awardEndTime = default(ulong);

        [System.Xml.Serialization.XmlElementAttribute("awardEndTime", Order=9), System.ComponentModel.DefaultValueAttribute(default(ulong)), ProtoBuf.ProtoMember(9, IsRequired=false, Name=@"awardEndTime", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public ulong awardEndTime
        {
            get { return this._awardEndTime; }
            set { this._awardEndTime = value; }
        }
        /// <summary>
        /// Plain unsigned number defaulting to 0; no ordering or range rule is applied to it here.
        /// </summary>
        private uint _priority = default(uint);

        [System.Xml.Serialization.XmlElementAttribute("priority", Order=10), System.ComponentModel.DefaultValueAttribute(default(uint)), ProtoBuf.ProtoMember(10, IsRequired=false, Name=@"priority", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint priority
        {
            get { return this._priority; }
            set { this._priority = value; }
        }
        /// <summary>
        /// Nested message at tag 11, null until assigned. DefaultValue(null) keeps an absent
        /// payload off the wire, and a reader gets null back when field 11 is missing, so bin needs
        /// a null check before use.
        /// </summary>
        private clientmsg.EventBinInfo _bin = null;

        /// <summary>
        /// The EventBinInfo goes out as a length-prefixed block. If field 11 appears more than once
        /// in the input, protobuf-net merges the later copy into the existing object rather than
        /// replacing it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("bin", Order=11), System.ComponentModel.DefaultValueAttribute(null), ProtoBuf.ProtoMember(11, IsRequired=false, Name=@"bin", DataFormat=ProtoBuf.DataFormat.Default)]
        public clientmsg.EventBinInfo bin
        {
            get { return this._bin; }
            set { this._bin = value; }
        }
        /// <summary>
        /// Holds data for tag numbers this class does not declare. It stays null until protobuf-net
        /// asks with createIfMissing true, so a message with no unknown fields costs no extra
        /// object.
        /// </summary>
        ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Explicit interface implementation, so the method stays off the public surface of Event;
        /// protobuf-net calls it when storing unknown fields while reading and when writing them
        /// back out.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // The field is passed by ref so the helper can create the extension and store it in
            // place on first need, then return the same instance on later calls.
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One award slot within a user's event progress: its ID, the UserCheckItem entries recorded
    /// for it, and a boolean at tag 3.
    /// </summary>
    [System.Serializable, ProtoBuf.ProtoContract(Name=@"UserEventAwardData"), System.Xml.Serialization.XmlTypeAttribute(TypeName="UserEventAwardData")]
    public class UserEventAwardData : ProtoBuf.IExtensible
    {
        private uint _ID = default(uint);

        [System.Xml.Serialization.XmlElementAttribute("ID", Order=1), System.ComponentModel.DefaultValueAttribute(default(uint)), ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"ID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint ID
        {
            get { return this._ID; }
            set { this._ID = value; }
        }
        /// <summary>
        /// Repeated field that starts empty rather than null. protobuf-net appends each decoded
        /// tag-2 element to the list it finds, so deserializing into an instance that already holds
        /// items adds to them instead of replacing them.
        /// </summary>
        private System.Collections.Generic.List<clientmsg.UserCheckItem> _check = new System.Collections.Generic.List<clientmsg.UserCheckItem>();

        /// <summary>
        /// No DefaultValueAttribute here: an empty list writes nothing, and each UserCheckItem is
        /// written as its own tag-2 length-delimited record, so three items give three field-2
        /// records.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("check", Order=2), ProtoBuf.ProtoMember(2, Name=@"check", DataFormat=ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<clientmsg.UserCheckItem> check
        {
            get { return this._check; }
            set { this._check = value; }
        }
  
        /// <summary>
        /// Only a true value puts field 3 on the wire; false and absent read back the same.
        /// </summary>
        private bool _get = default(bool);

        [System.Xml.Serialization.XmlElementAttribute("get", Order=3), System.ComponentModel.DefaultValueAttribute(default(bool)), ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"get", DataFormat=ProtoBuf.DataFormat.Default)]
        public bool get
        {
            get { return this._get; }
            set { this._get = value; }
        }
        ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Progress for one event ID: a list of per-award records at tag 2, plus a separate check list
    /// at tag 3 that is apart from the check lists inside each award record.
    /// </summary>
    [System.Serializable, ProtoBuf.ProtoContract(Name=@"UserEventData"), System.Xml.Serialization.XmlTypeAttribute(TypeName="UserEventData")]
    public class UserEventData : ProtoBuf.IExtensible
    {
        private uint _ID = default(uint);

        [System.Xml.Serialization.XmlElementAttribute("ID", Order=1), System.ComponentModel.DefaultValueAttribute(default(uint)), ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"ID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint ID
        {
            get { return this._ID; }
            set { this._ID = value; }
        }
        /// <summary>
        /// List order follows the order of tag-2 records in the input. Nothing here stops two
        /// entries sharing the same ID, so a lookup by ID has to decide which duplicate wins.
        /// </summary>
        private System.Collections.Generic.List<clientmsg.UserEventAwardData> _awardData = new System.Collections.Generic.List<clientmsg.UserEventAwardData>();

        [System.Xml.Serialization.XmlElementAttribute("awardData", Order=2), ProtoBuf.ProtoMember(2, Name=@"awardData", DataFormat=ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<clientmsg.UserEventAwardData> awardData
        {
            get { return this._awardData; }
            set { this._awardData = value; }
        }
  
        /// <summary>
        /// Assigning through the setter swaps the reference, so a caller still holding the old list
        /// no longer sees changes made to the message.
        /// </summary>
        private System.Collections.Generic.List<clientmsg.UserCheckItem> _check = new System.Collections.Generic.List<clientmsg.UserCheckItem>();

        [System.Xml.Serialization.XmlElementAttribute("check", Order=3), ProtoBuf.ProtoMember(3, Name=@"check", DataFormat=ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<clientmsg.UserCheckItem> check
        {
            get { return this._check; }
            set { this._check = value; }
        }
  
        ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Per-user event state: the list of UserEventData plus sign-in, online-time and payment
    /// counters and timestamps.
    /// </summary>
    [System.Serializable, ProtoBuf.ProtoContract(Name=@"UserEventInfo"), System.Xml.Serialization.XmlTypeAttribute(TypeName="UserEventInfo")]
    public class UserEventInfo : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Root of the nesting; serializing one UserEventInfo writes every UserEventData, each of
        /// their award records, and every UserCheckItem beneath them in one pass.
        /// </summary>
        private System.Collections.Generic.List<clientmsg.UserEventData> _userEventData = new System.Collections.Generic.List<clientmsg.UserEventData>();

        [System.Xml.Serialization.XmlElementAttribute("userEventData", Order=1), ProtoBuf.ProtoMember(1, Name=@"userEventData", DataFormat=ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<clientmsg.UserEventData> userEventData
        {
            get { return this._userEventData; }
            set { this._userEventData = value; }
        }
  
        /// <summary>
        /// The ulong fields here (tags 2, 3, 7 and 9) are 64-bit varints: a small value takes one
        /// byte, while a value near ulong.MaxValue takes ten.
        /// </summary>
        private ulong _lastEventSignTime = default(ulong);

        [System.Xml.Serialization.XmlElementAttribute("lastEventSignTime", Order=2), System.ComponentModel.DefaultValueAttribute(default(ulong)), ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"lastEventSignTime", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public ulong lastEventSignTime
        {
            get { return this._lastEventSignTime; }
            set { this._lastEventSignTime = value; }
        }
        private ulong _createRoleTime = default(ulong);

        [System.Xml.Serialization.XmlElementAttribute("createRoleTime", Order=3), System.ComponentModel.DefaultValueAttribute(default(ulong)), ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"createRoleTime", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public ulong createRoleTime
        {
            get { return this._createRoleTime; }
            set { this._createRoleTime = value; }
        }
        private uint _lastEventSignVip = default(uint);

        [System.Xml.Serialization.XmlElementAttribute("lastEventSignVip", Order=4), System.ComponentModel.DefaultValueAttribute(default(uint)), ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"lastEventSignVip", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint lastEventSignVip
        {
            get { return this._lastEventSignVip; }
            set { this._lastEventSignVip = value; }
        }
        /// <summary>
        /// A uint counter with no upper check here; incrementing it past uint.MaxValue in C#'s
        /// default unchecked context wraps to 0.
        /// </summary>
        private uint _signNum = default(uint);

        [System.Xml.Serialization.XmlElementAttribute("signNum", Order=5), System.ComponentModel.DefaultValueAttribute(default(uint)), ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"signNum", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint signNum
        {
            get { return this._signNum; }
            set { this._signNum = value; }
        }
        /// <summary>
        /// totalOnlineTime is a 32-bit uint while sinceOnlineTime at tag 7 is a 64-bit ulong, so
        /// moving a value from the latter into the former needs an explicit cast that can drop high
        /// bits.
        /// </summary>
        private uint _totalOnlineTime = default(uint);

        [System.Xml.Serialization.XmlElementAttribute("totalOnlineTime", Order=6), System.ComponentModel.DefaultValueAttribute(default(uint)), ProtoBuf.ProtoMember(6, IsRequired=false, Name=@"totalOnlineTime", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint totalOnlineTime
        {
            get { return this._totalOnlineTime; }
            set { this._totalOnlineTime = value; }
        }
        private ulong _sinceOnlineTime = default(ulong);

        [System.Xml.Serialization.XmlElementAttribute("sinceOnlineTime", Order=7), System.ComponentModel.DefaultValueAttribute(default(ulong)), ProtoBuf.ProtoMember(7, IsRequired=false, Name=@"sinceOnlineTime", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public ulong sinceOnlineTime
        {
            get { return this._sinceOnlineTime; }
            set { this._sinceOnlineTime = value; }
        }
        /// <summary>
        /// This dayPay is a bool, whereas ReportInfo below has a uint dayPay; they are separate
        /// fields with no conversion between them.
        /// </summary>
        private bool _dayPay = default(bool);

        [System.Xml.Serialization.XmlElementAttribute("dayPay", Order=8), System.ComponentModel.DefaultValueAttribute(default(bool)), ProtoBuf.ProtoMember(8, IsRequired=false, Name=@"dayPay", DataFormat=ProtoBuf.DataFormat.Default)]
        public bool dayPay
        {
            get { return this._dayPay; }
            set { this._dayPay = value; }
        }
        /// <summary>
        /// Defaults to 0 and is omitted when 0, so a missing field and a zero time read back the
        /// same.
        /// </summary>
        private ulong _firstPayTime = default(ulong);

        [System.Xml.Serialization.XmlElementAttribute("firstPayTime", Order=9), System.ComponentModel.DefaultValueAttribute(default(ulong)), ProtoBuf.ProtoMember(9, IsRequired=false, Name=@"firstPayTime", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public ulong firstPayTime
        {
            get { return this._firstPayTime; }
            set { this._firstPayTime = value; }
        }
        ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One leaderboard row pairing a user name with a rank number. Both fields are omitted at their
    /// defaults, so a row with an empty name and rank 0 serializes to zero bytes.
    /// </summary>
    [System.Serializable, ProtoBuf.ProtoContract(Name=@"JJCRank"), System.Xml.Serialization.XmlTypeAttribute(TypeName="JJCRank")]
    public class JJCRank : ProtoBuf.IExtensible
    {
        private string _userName = "";

        [System.Xml.Serialization.XmlElementAttribute("userName", Order=1), System.ComponentModel.DefaultValueAttribute(""), ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"userName", DataFormat=ProtoBuf.DataFormat.Default)]
        public string userName
        {
            get { return this._userName; }
            set { this._userName = value; }
        }
        private uint _rank = default(uint);

        [System.Xml.Serialization.XmlElementAttribute("rank", Order=2), System.ComponentModel.DefaultValueAttribute(default(uint)), ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"rank", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint rank
        {
            get { return this._rank; }
            set { this._rank = value; }
        }
        ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Rank list for one event, keyed by eventID at tag 1 with rows at tag 2.
    /// </summary>
    [System.Serializable, ProtoBuf.ProtoContract(Name=@"EventJJCRank"), System.Xml.Serialization.XmlTypeAttribute(TypeName="EventJJCRank")]
    public class EventJJCRank : ProtoBuf.IExtensible
    {
        private uint _eventID = default(uint);

        [System.Xml.Serialization.XmlElementAttribute("eventID", Order=1), System.ComponentModel.DefaultValueAttribute(default(uint)), ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"eventID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint eventID
        {
            get { return this._eventID; }
            set { this._eventID = value; }
        }
        /// <summary>
        /// Row order is kept from the wire. The rank values in the rows are not checked against
        /// list position, so the list need not be sorted or gap-free.
        /// </summary>
        private System.Collections.Generic.List<clientmsg.JJCRank> _jjcRank = new System.Collections.Generic.List<clientmsg.JJCRank>();

        [System.Xml.Serialization.XmlElementAttribute("jjcRank", Order=2), ProtoBuf.ProtoMember(2, Name=@"jjcRank", DataFormat=ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<clientmsg.JJCRank> jjcRank
        {
            get { return this._jjcRank; }
            set { this._jjcRank = value; }
        }
  
        ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A payment record: an unsigned amount plus order and product identifier strings.
    /// </summary>
    [System.Serializable, ProtoBuf.ProtoContract(Name=@"PayInfo"), System.Xml.Serialization.XmlTypeAttribute(TypeName="PayInfo")]
    public class PayInfo : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Unsigned 32-bit, so a negative amount cannot be held, and anything above uint.MaxValue
        /// does not fit.
        /// </summary>
        private uint _amount = default(uint);

        [System.Xml.Serialization.XmlElementAttribute("amount", Order=1), System.ComponentModel.DefaultValueAttribute(default(uint)), ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"amount", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint amount
        {
            get { return this._amount; }
            set { this._amount = value; }
        }
        /// <summary>
        /// Strings are written as length-prefixed UTF-8, so a 10-character ASCII orderid takes 12
        /// bytes: one key byte, one length byte and ten data bytes.
        /// </summary>
        private string _orderid = "";

        [System.Xml.Serialization.XmlElementAttribute("orderid", Order=2), System.ComponentModel.DefaultValueAttribute(""), ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"orderid", DataFormat=ProtoBuf.DataFormat.Default)]
        public string orderid
        {
            get { return this._orderid; }
            set { this._orderid = value; }
        }
        private string _productid = "";

        [System.Xml.Serialization.XmlElementAttribute("productid", Order=3), System.ComponentModel.DefaultValueAttribute(""), ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"productid", DataFormat=ProtoBuf.DataFormat.Default)]
        public string productid
        {
            get { return this._productid; }
            set { this._productid = value; }
        }
        ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Single-field message wrapping a uint dayPay at tag 1; a value of 0 encodes to an empty
    /// message.
    /// </summary>
    [System.Serializable, ProtoBuf.ProtoContract(Name=@"ReportInfo"), System.Xml.Serialization.XmlTypeAttribute(TypeName="ReportInfo")]
    public class ReportInfo : ProtoBuf.IExtensible
    {
        private uint _dayPay = default(uint);

        [System.Xml.Serialization.XmlElementAttribute("dayPay", Order=1), System.ComponentModel.DefaultValueAttribute(default(uint)), ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"dayPay", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint dayPay
        {
            get { return this._dayPay; }
            set { this._dayPay = value; }
        }
        ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One server list entry: id, display name, address and port as separate fields, a status
    /// number and a boolean flag.
    /// </summary>
    [System.Serializable, ProtoBuf.ProtoContract(Name=@"ServerListData"), System.Xml.Serialization.XmlTypeAttribute(TypeName="ServerListData")]
    public class ServerListData : ProtoBuf.IExtensible
    {
        private uint _server_id = default(uint);

        [System.Xml.Serialization.XmlElementAttribute("server_id", Order=1), System.ComponentModel.DefaultValueAttribute(default(uint)), ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"server_id", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint server_id
        {
            get { return this._server_id; }
            set { this._server_id = value; }
        }
        private string _server_name = "";

        [System.Xml.Serialization.XmlElementAttribute("server_name", Order=2), System.ComponentModel.DefaultValueAttribute(""), ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"server_name", DataFormat=ProtoBuf.DataFormat.Default)]
        public string server_name
        {
            get { return this._server_name; }
            set { this._server_name = value; }
        }
        /// <summary>
        /// server_ip is a plain string with no format check, and the port sits separately at tag 4
        /// as a uint, so values above 65535 pass through this class unchanged.
        /// </summary>
        private string _server_ip = "";

        [System.Xml.Serialization.XmlElementAttribute("server_ip", Order=3), System.ComponentModel.DefaultValueAttribute(""), ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"server_ip", DataFormat=ProtoBuf.DataFormat.Default)]
        public string server_ip
        {
            get { return this._server_ip; }
            set { this._server_ip = value; }
        }
        private uint _server_port = default(uint);

        [System.Xml.Serialization.XmlElementAttribute("server_port", Order=4), System.ComponentModel.DefaultValueAttribute(default(uint)), ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"server_port", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint server_port
        {
            get { return this._server_port; }
            set { this._server_port = value; }
        }
        /// <summary>
        /// server_status is a bare number with no meaning given in this class, and 0 cannot be told
        /// apart from absent.
        /// </summary>
        private uint _server_status = default(uint);

        [System.Xml.Serialization.XmlElementAttribute("server_status", Order=5), System.ComponentModel.DefaultValueAttribute(default(uint)), ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"server_status", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint server_status
        {
            get { return this._server_status; }
            set { this._server_status = value; }
        }
        /// <summary>
        /// Only a true flag is written; false is the default and is left out.
        /// </summary>
        private bool _server_newmark = default(bool);

        [System.Xml.Serialization.XmlElementAttribute("server_newmark", Order=6), System.ComponentModel.DefaultValueAttribute(default(bool)), ProtoBuf.ProtoMember(6, IsRequired=false, Name=@"server_newmark", DataFormat=ProtoBuf.DataFormat.Default)]
        public bool server_newmark
        {
            get { return this._server_newmark; }
            set { this._server_newmark = value; }
        }
        ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
namespace clientmsg
{
    /// <summary>
    /// VIP award state: the IDs of awards already taken and the product IDs already paid for, both
    /// as repeated fields.
    /// </summary>
    [System.Serializable, ProtoBuf.ProtoContract(Name=@"VipLvAwardInfo"), System.Xml.Serialization.XmlTypeAttribute(TypeName="VipLvAwardInfo")]
    public class VipLvAwardInfo : ProtoBuf.IExtensible
    {
        /// <summary>
        /// List&lt;uint&gt; gives no uniqueness, so the same ID can appear more than once after
        /// appends or after deserializing into a non-empty list.
        /// </summary>
        private System.Collections.Generic.List<uint> _lstGetAwardID = new System.Collections.Generic.List<uint>();

        /// <summary>
        /// Repeated uint without IsPacked, so each ID is written as its own tag-1 varint record:
        /// IDs 5 and 7 become the bytes 08 05 08 07.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("lstGetAwardID", Order=1), ProtoBuf.ProtoMember(1, Name=@"lstGetAwardID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public System.Collections.Generic.List<uint> lstGetAwardID
        {
            get { return this._lstGetAwardID; }
            set { this._lstGetAwardID = value; }
        }
  
        /// <summary>
        /// Each product ID is written as its own tag-2 length-delimited record. Empty strings
        /// inside the list are still written, unlike the empty-string defaults of singular fields.
        /// </summary>
        private System.Collections.Generic.List<string> _lstAlreadyPayProductID = new System.Collections.Generic.List<string>();

        [System.Xml.Serialization.XmlElementAttribute("lstAlreadyPayProductID", Order=2), ProtoBuf.ProtoMember(2, Name=@"lstAlreadyPayProductID", DataFormat=ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<string> lstAlreadyPayProductID
        {
            get { return this._lstAlreadyPayProductID; }
            set { this._lstAlreadyPayProductID = value; }
        }
  
        ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Summary of one character: numeric ids, two avatar-related numbers, name, level, vip, server
    /// id and last exit time.
    /// </summary>
    [System.Serializable, ProtoBuf.ProtoContract(Name=@"PlatformRole"), System.Xml.Serialization.XmlTypeAttribute(TypeName="PlatformRole")]
    public class PlatformRole : ProtoBuf.IExtensible
    {
        /// <summary>
        /// charid and serverid (tag 7) are stored independently; this class does not combine them
        /// into a key.
        /// </summary>
        private uint _charid = default(uint);

        [System.Xml.Serialization.XmlElementAttribute("charid", Order=1), System.ComponentModel.DefaultValueAttribute(default(uint)), ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"charid", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint charid
        {
            get { return this._charid; }
            set { this._charid = value; }
        }
        /// <summary>
        /// head and headframe (tags 2 and 3) are bare uint numbers, defaulting to 0, which is not
        /// sent.
        /// </summary>
        private uint _head = default(uint);

        [System.Xml.Serialization.XmlElementAttribute("head", Order=2), System.ComponentModel.DefaultValueAttribute(default(uint)), ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"head", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint head
        {
            get { return this._head; }
            set { this._head = value; }
        }
        private uint _headframe = default(uint);

        [System.Xml.Serialization.XmlElementAttribute("headframe", Order=3), System.ComponentModel.DefaultValueAttribute(default(uint)), ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"headframe", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint headframe
        {
            get { return this._headframe; }
            set { this._headframe = value; }
        }
        private string _name = "";

        [System.Xml.Serialization.XmlElementAttribute("name", Order=4), System.ComponentModel.DefaultValueAttribute(""), ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"name", DataFormat=ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        private uint _level = default(uint);

        [System.Xml.Serialization.XmlElementAttribute("level", Order=5), System.ComponentModel.DefaultValueAttribute(default(uint)), ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"level", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint level
        {
            get { return this._level; }
            set { this._level = value; }
        }
        private uint _vip = default(uint);

        [System.Xml.Serialization.XmlElementAttribute("vip", Order=6), System.ComponentModel.DefaultValueAttribute(default(uint)), ProtoBuf.ProtoMember(6, IsRequired=false, Name=@"vip", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint vip
        {
            get { return this._vip; }
            set { this._vip = value; }
        }
        private uint _serverid = default(uint);

        [System.Xml.Serialization.XmlElementAttribute("serverid", Order=7), System.ComponentModel.DefaultValueAttribute(default(uint)), ProtoBuf.ProtoMember(7, IsRequired=false, Name=@"serverid", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint serverid
        {
            get { return this._serverid; }
            set { this._serverid = value; }
        }
        /// <summary>
        /// A 64-bit varint defaulting to 0, so a role with no recorded exit time carries no field
        /// 8.
        /// </summary>
        private ulong _lastexittime = default(ulong);

        [System.Xml.Serialization.XmlElementAttribute("lastexittime", Order=8), System.ComponentModel.DefaultValueAttribute(default(ulong)), ProtoBuf.ProtoMember(8, IsRequired=false, Name=@"lastexittime", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public ulong lastexittime
        {
            get { return this._lastexittime; }
            set { this._lastexittime = value; }
        }
        ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Wrapper whose only content is a repeated PlatformRole at tag 1, so a variable-length list
    /// travels as one message; an empty list serializes to zero bytes.
    /// </summary>
    [System.Serializable, ProtoBuf.ProtoContract(Name=@"PlatformRoleList"), System.Xml.Serialization.XmlTypeAttribute(TypeName="PlatformRoleList")]
    public class PlatformRoleList : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts as an empty list so callers can Add without a null check; assigning null through
        /// the setter removes that guarantee.
        /// </summary>
        private System.Collections.Generic.List<clientmsg.PlatformRole> _lstPlatformRole = new System.Collections.Generic.List<clientmsg.PlatformRole>();

        [System.Xml.Serialization.XmlElementAttribute("lstPlatformRole", Order=1), ProtoBuf.ProtoMember(1, Name=@"lstPlatformRole", DataFormat=ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<clientmsg.PlatformRole> lstPlatformRole
        {
            get { return this._lstPlatformRole; }
            set { this._lstPlatformRole = value; }
        }
  
        ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
