/*
 * Declares the integer codes that client messages share. Each enum carries two mappings:
 * ProtoContract with ProtoEnum for protobuf-net binary encoding, and XmlType with XmlEnum for
 * XmlSerializer text. On the protobuf wire a member travels as its integer varint, so there the
 * numbers are the contract. In XML the name strings are the contract. Each attribute repeats its
 * member's C# identifier and number, so renaming or renumbering a member means changing both
 * attribute copies, and every peer that decodes these messages must agree. Some enums leave 0
 * unnamed, and one gives 0 two names.
 */
using ProtoBuf;

namespace clientmsg
{
    /// <summary>
    /// Professional has no member for 0. default(Professional), which is what an unassigned field
    /// or array slot holds, is therefore a number with no name, and a switch over this enum needs a
    /// default branch to handle it.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "Professional")]
    [global::ProtoBuf.ProtoContract(Name = @"Professional")]
    public enum Professional
    {
        /// <summary>
        /// The C# value, the ProtoEnum Value and the XmlEnum name all state the same member, so the
        /// binary and XML encodings stay on the same numbers only while these copies match.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("WARRIOR")]
        [global::ProtoBuf.ProtoEnum(Name = @"WARRIOR", Value = 1)]
        WARRIOR = 1,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("MAGE")]
        [global::ProtoBuf.ProtoEnum(Name = @"MAGE", Value = 2)]
        MAGE = 2,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("PRIEST")]
        [global::ProtoBuf.ProtoEnum(Name = @"PRIEST", Value = 3)]
        PRIEST = 3
    }

    /// <summary>
    /// The numbers ascend in the order the names read: Begin 1, Run 2, Award 3. Like Professional
    /// there is no 0, so an unset RaceState holds a value that none of these names covers.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "RaceState")]
    [global::ProtoBuf.ProtoContract(Name = @"RaceState")]
    public enum RaceState
    {
        /// <summary>
        /// Starting at 1 rather than 0 keeps RaceState_Begin apart from the default value an unset
        /// field carries.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("RaceState_Begin")]
        [global::ProtoBuf.ProtoEnum(Name = @"RaceState_Begin", Value = 1)]
        RaceState_Begin = 1,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("RaceState_Run")]
        [global::ProtoBuf.ProtoEnum(Name = @"RaceState_Run", Value = 2)]
        RaceState_Run = 2,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("RaceState_Award")]
        [global::ProtoBuf.ProtoEnum(Name = @"RaceState_Award", Value = 3)]
        RaceState_Award = 3
    }

    /// <summary>
    /// Numbering runs 0 to 4 and then jumps to 8, with nothing at 5, 6 or 7. A value such as
    /// (ResourceType)5 received from a peer still casts, but Enum.IsDefined returns false for it
    /// and ToString gives "5". The enum has no Flags attribute, so 8 is a single code, not a bit
    /// meant to be combined with others.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "ResourceType")]
    [global::ProtoBuf.ProtoContract(Name = @"ResourceType")]
    public enum ResourceType
    {
        /// <summary>
        /// Because zero is named, default(ResourceType) is ResourceType_NONE and an unset field
        /// reads as no resource instead of an unnamed number.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("ResourceType_NONE")]
        [global::ProtoBuf.ProtoEnum(Name = @"ResourceType_NONE", Value = 0)]
        ResourceType_NONE = 0,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("ResourceType_MONEY")]
        [global::ProtoBuf.ProtoEnum(Name = @"ResourceType_MONEY", Value = 1)]
        ResourceType_MONEY = 1,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("ResourceType_DIAMOND")]
        [global::ProtoBuf.ProtoEnum(Name = @"ResourceType_DIAMOND", Value = 2)]
        ResourceType_DIAMOND = 2,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("ResourceType_HONOR")]
        [global::ProtoBuf.ProtoEnum(Name = @"ResourceType_HONOR", Value = 3)]
        ResourceType_HONOR = 3,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("ResourceType_GUILD")]
        [global::ProtoBuf.ProtoEnum(Name = @"ResourceType_GUILD", Value = 4)]
        ResourceType_GUILD = 4,
        
        /// <summary>
        /// CONQUER sits at 8 instead of the next free 5. A member added later has to avoid 8 as
        /// well as 0 to 4, or two names will share a number.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("ResourceType_CONQUER")]
        [global::ProtoBuf.ProtoEnum(Name = @"ResourceType_CONQUER", Value = 8)]
        ResourceType_CONQUER = 8
    }

    /// <summary>
    /// Keeps two fixed integers inside an enum so that both ends of the protocol see the same
    /// numbers. Read them with a cast: (int)SCREEN_CONST.SCREEN_WIDTH gives 13. Arithmetic on them
    /// needs that cast first.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "SCREEN_CONST")]
    [global::ProtoBuf.ProtoContract(Name = @"SCREEN_CONST")]
    public enum SCREEN_CONST
    {
        /// <summary>
        /// Changing 13 or 19 changes what every peer decoding this enum gets for the same name. The
        /// two numbers differ, so each maps back to exactly one name.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("SCREEN_WIDTH")]
        [global::ProtoBuf.ProtoEnum(Name = @"SCREEN_WIDTH", Value = 13)]
        SCREEN_WIDTH = 13,

        [global::System.Xml.Serialization.XmlEnumAttribute("SCREEN_HEIGHT")]
        [global::ProtoBuf.ProtoEnum(Name = @"SCREEN_HEIGHT", Value = 19)]
        SCREEN_HEIGHT = 19
    }

    /// <summary>
    /// Values run consecutively from 0 to 11, so a value v has a name exactly when 0 &lt;= v &lt;=
    /// 11. A loop from StatisticsType_NONE to StatisticsType_PAY visits every member once.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "StatisticsType")]
    [global::ProtoBuf.ProtoContract(Name = @"StatisticsType")]
    public enum StatisticsType
    {
        /// <summary>
        /// Zero is NONE, which is what default(StatisticsType) yields for an unset field.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("StatisticsType_NONE")]
        [global::ProtoBuf.ProtoEnum(Name = @"StatisticsType_NONE", Value = 0)]
        StatisticsType_NONE = 0,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("StatisticsType_GOLD_CONST")]
        [global::ProtoBuf.ProtoEnum(Name = @"StatisticsType_GOLD_CONST", Value = 1)]
        StatisticsType_GOLD_CONST = 1,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("StatisticsType_DIAMOND_CONST")]
        [global::ProtoBuf.ProtoEnum(Name = @"StatisticsType_DIAMOND_CONST", Value = 2)]
        StatisticsType_DIAMOND_CONST = 2,
        
        /// <summary>
        /// The ADD pair at 3 and 4 follows the CONST pair at 1 and 2 with gold before diamond in
        /// each. GOLD_ADD minus GOLD_CONST is 2, and the same holds for the diamond pair.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("StatisticsType_GOLD_ADD")]
        [global::ProtoBuf.ProtoEnum(Name = @"StatisticsType_GOLD_ADD", Value = 3)]
        StatisticsType_GOLD_ADD = 3,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("StatisticsType_DIAMOND_ADD")]
        [global::ProtoBuf.ProtoEnum(Name = @"StatisticsType_DIAMOND_ADD", Value = 4)]
        StatisticsType_DIAMOND_ADD = 4,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("StatisticsType_FUBEN_JOIN")]
        [global::ProtoBuf.ProtoEnum(Name = @"StatisticsType_FUBEN_JOIN", Value = 5)]
        StatisticsType_FUBEN_JOIN = 5,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("StatisticsType_FUBEN_PASS")]
        [global::ProtoBuf.ProtoEnum(Name = @"StatisticsType_FUBEN_PASS", Value = 6)]
        StatisticsType_FUBEN_PASS = 6,
        
        /// <summary>
        /// LOGIN at 7 and LOGOUT at 8 are adjacent distinct codes, so each can be told apart on the
        /// wire by number alone.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("StatisticsType_LOGIN")]
        [global::ProtoBuf.ProtoEnum(Name = @"StatisticsType_LOGIN", Value = 7)]
        StatisticsType_LOGIN = 7,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("StatisticsType_LOGOUT")]
        [global::ProtoBuf.ProtoEnum(Name = @"StatisticsType_LOGOUT", Value = 8)]
        StatisticsType_LOGOUT = 8,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("StatisticsType_UPLV")]
        [global::ProtoBuf.ProtoEnum(Name = @"StatisticsType_UPLV", Value = 9)]
        StatisticsType_UPLV = 9,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("StatisticsType_ONLINE")]
        [global::ProtoBuf.ProtoEnum(Name = @"StatisticsType_ONLINE", Value = 10)]
        StatisticsType_ONLINE = 10,
        
        /// <summary>
        /// PAY at 11 is the highest value. Anything above it, or below 0, has no name in this enum.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("StatisticsType_PAY")]
        [global::ProtoBuf.ProtoEnum(Name = @"StatisticsType_PAY", Value = 11)]
        StatisticsType_PAY = 11
    }

    /// <summary>
    /// Zero is TimeType_SinceCreateRole and there is no separate none member. An unset TimeType
    /// field therefore reads as SinceCreateRole, not as a missing value.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "TimeType")]
    [global::ProtoBuf.ProtoContract(Name = @"TimeType")]
    public enum TimeType
    {
        [global::System.Xml.Serialization.XmlEnumAttribute("TimeType_SinceCreateRole")]
        [global::ProtoBuf.ProtoEnum(Name = @"TimeType_SinceCreateRole", Value = 0)]
        TimeType_SinceCreateRole = 0,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("TimeType_SinceOpenActivity")]
        [global::ProtoBuf.ProtoEnum(Name = @"TimeType_SinceOpenActivity", Value = 1)]
        TimeType_SinceOpenActivity = 1,
        
        /// <summary>
        /// SinceFirstPay at 2 closes the range 0 to 2. A value outside that range casts without
        /// error but is not defined.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("TimeType_SinceFirstPay")]
        [global::ProtoBuf.ProtoEnum(Name = @"TimeType_SinceFirstPay", Value = 2)]
        TimeType_SinceFirstPay = 2
    }

    /// <summary>
    /// Members run 1 to 4 with no 0, so default(VipLvAwardType) is an unnamed number rather than
    /// eType_Direct.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "VipLvAwardType")]
    [global::ProtoBuf.ProtoContract(Name = @"VipLvAwardType")]
    public enum VipLvAwardType
    {
        [global::System.Xml.Serialization.XmlEnumAttribute("eType_Direct")]
        [global::ProtoBuf.ProtoEnum(Name = @"eType_Direct", Value = 1)]
        eType_Direct = 1,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("eType_CostDiamond")]
        [global::ProtoBuf.ProtoEnum(Name = @"eType_CostDiamond", Value = 2)]
        eType_CostDiamond = 2,
        
        /// <summary>
        /// The two refresh variants at 3 and 4 follow eType_CostDiamond at 2. The three cost
        /// members occupy 2 to 4, and eType_Direct alone holds 1.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("eType_CostDiamondDayRefresh")]
        [global::ProtoBuf.ProtoEnum(Name = @"eType_CostDiamondDayRefresh", Value = 3)]
        eType_CostDiamondDayRefresh = 3,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("eType_CostDiamondWeekRefresh")]
        [global::ProtoBuf.ProtoEnum(Name = @"eType_CostDiamondWeekRefresh", Value = 4)]
        eType_CostDiamondWeekRefresh = 4
    }

    /// <summary>
    /// Wash_Invalid takes 0, so an unset field comes out as Invalid. The three Diamond members sit
    /// one above their numeric suffix: Wash_Diamond2 is 3, not 2. Code that turns the suffix
    /// directly into the value would land on the wrong member.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "WashJewelType")]
    [global::ProtoBuf.ProtoContract(Name = @"WashJewelType")]
    public enum WashJewelType
    {
        [global::System.Xml.Serialization.XmlEnumAttribute("Wash_Invalid")]
        [global::ProtoBuf.ProtoEnum(Name = @"Wash_Invalid", Value = 0)]
        Wash_Invalid = 0,
        
        /// <summary>
        /// Wash_Gold at 1 is the lowest valid member. A check such as value &gt; Wash_Invalid
        /// accepts 1 to 4 along with any unnamed higher number.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("Wash_Gold")]
        [global::ProtoBuf.ProtoEnum(Name = @"Wash_Gold", Value = 1)]
        Wash_Gold = 1,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("Wash_Diamond1")]
        [global::ProtoBuf.ProtoEnum(Name = @"Wash_Diamond1", Value = 2)]
        Wash_Diamond1 = 2,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("Wash_Diamond2")]
        [global::ProtoBuf.ProtoEnum(Name = @"Wash_Diamond2", Value = 3)]
        Wash_Diamond2 = 3,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("Wash_Diamond3")]
        [global::ProtoBuf.ProtoEnum(Name = @"Wash_Diamond3", Value = 4)]
        Wash_Diamond3 = 4
    }

    /// <summary>
    /// Numbered 1 to 18 with no gaps and no 0, so default(enumAccountType) is unnamed. A value v is
    /// defined exactly when 1 &lt;= v &lt;= 18.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "enumAccountType")]
    [global::ProtoBuf.ProtoContract(Name = @"enumAccountType")]
    public enum enumAccountType
    {
        [global::System.Xml.Serialization.XmlEnumAttribute("enumAccountType_Player")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumAccountType_Player", Value = 1)]
        enumAccountType_Player = 1,

        /// <summary>
        /// enumAccountType_GM at 2 sits between the Player member at 1 and the remaining account
        /// kinds at 3 to 18.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("enumAccountType_GM")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumAccountType_GM", Value = 2)]
        enumAccountType_GM = 2,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumAccountType_XYZS")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumAccountType_XYZS", Value = 3)]
        enumAccountType_XYZS = 3,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumAccountType_GalvoRaAndroid")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumAccountType_GalvoRaAndroid", Value = 4)]
        enumAccountType_GalvoRaAndroid = 4,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumAccountType_GalvoRaIos")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumAccountType_GalvoRaIos", Value = 5)]
        enumAccountType_GalvoRaIos = 5,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumAccountType_OblaTro")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumAccountType_OblaTro", Value = 6)]
        enumAccountType_OblaTro = 6,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumAccountType_IOSorSelf")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumAccountType_IOSorSelf", Value = 7)]
        enumAccountType_IOSorSelf = 7,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumAccountType_Anysdk")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumAccountType_Anysdk", Value = 8)]
        enumAccountType_Anysdk = 8,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumAccountType_UC")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumAccountType_UC", Value = 9)]
        enumAccountType_UC = 9,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumAccountType_HuaWei")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumAccountType_HuaWei", Value = 10)]
        enumAccountType_HuaWei = 10,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumAccountType_Vivo")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumAccountType_Vivo", Value = 11)]
        enumAccountType_Vivo = 11,

        /// <summary>
        /// Members 12 to 14 and 16 to 18 repeat the three base names at 9 to 11 with _yx and _tb
        /// suffixes. Each has its own number, so a suffixed member never compares equal to its base
        /// member.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("enumAccountType_UC_yx")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumAccountType_UC_yx", Value = 12)]
        enumAccountType_UC_yx = 12,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumAccountType_HuaWei_yx")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumAccountType_HuaWei_yx", Value = 13)]
        enumAccountType_HuaWei_yx = 13,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumAccountType_Vivo_yx")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumAccountType_Vivo_yx", Value = 14)]
        enumAccountType_Vivo_yx = 14,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumAccountType_Renrenor")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumAccountType_Renrenor", Value = 15)]
        enumAccountType_Renrenor = 15,

        /// <summary>
        /// The _tb group at 16 to 18 keeps the same order as the base group at 9 to 11, so within
        /// each group the offset from its first member lines up. For example, the third _tb member
        /// at 18 matches the base member at 11.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("enumAccountType_UC_tb")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumAccountType_UC_tb", Value = 16)]
        enumAccountType_UC_tb = 16,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumAccountType_HuaWei_tb")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumAccountType_HuaWei_tb", Value = 17)]
        enumAccountType_HuaWei_tb = 17,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumAccountType_Vivo_tb")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumAccountType_Vivo_tb", Value = 18)]
        enumAccountType_Vivo_tb = 18
    }

    /// <summary>
    /// Zero is ENUM_ANNOUNCEMENT_NONE. The named kinds run 1 to 3, so default(enumAnnouncementType)
    /// means no announcement kind.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "enumAnnouncementType")]
    [global::ProtoBuf.ProtoContract(Name = @"enumAnnouncementType")]
    public enum enumAnnouncementType
    {
        [global::System.Xml.Serialization.XmlEnumAttribute("ENUM_ANNOUNCEMENT_NONE")]
        [global::ProtoBuf.ProtoEnum(Name = @"ENUM_ANNOUNCEMENT_NONE", Value = 0)]
        ENUM_ANNOUNCEMENT_NONE = 0,

        [global::System.Xml.Serialization.XmlEnumAttribute("ENUM_ANNOUNCEMENT_STR")]
        [global::ProtoBuf.ProtoEnum(Name = @"ENUM_ANNOUNCEMENT_STR", Value = 1)]
        ENUM_ANNOUNCEMENT_STR = 1,

        [global::System.Xml.Serialization.XmlEnumAttribute("ENUM_ANNOUNCEMENT_STAR")]
        [global::ProtoBuf.ProtoEnum(Name = @"ENUM_ANNOUNCEMENT_STAR", Value = 2)]
        ENUM_ANNOUNCEMENT_STAR = 2,

        [global::System.Xml.Serialization.XmlEnumAttribute("ENUM_ANNOUNCEMENT_JJC")]
        [global::ProtoBuf.ProtoEnum(Name = @"ENUM_ANNOUNCEMENT_JJC", Value = 3)]
        ENUM_ANNOUNCEMENT_JJC = 3
    }

    /// <summary>
    /// ENUM_CAMPTYPE_NULL and ENUM_CAMPTYPE_NONE both have value 0. They compare equal, a switch
    /// cannot have a separate case for each, and both encode as 0 on the protobuf wire.
    /// Enum.ToString for 0 may return either name, so matching on that text is unreliable.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "enumCampType")]
    [global::ProtoBuf.ProtoContract(Name = @"enumCampType")]
    public enum enumCampType
    {
        [global::System.Xml.Serialization.XmlEnumAttribute("ENUM_CAMPTYPE_NONE")]
        [global::ProtoBuf.ProtoEnum(Name = @"ENUM_CAMPTYPE_NONE", Value = 0)]
        ENUM_CAMPTYPE_NONE = 0,

        /// <summary>
        /// ENUM_CAMPTYPE_LM is 1 and ENUM_CAMPTYPE_BL is 2. enumClashResults and enumChatType use
        /// the same abbreviations with their own numbers: there BL_WIN is 1 and LM_WIN is 2. Values
        /// do not carry from one enum to another by number.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("ENUM_CAMPTYPE_LM")]
        [global::ProtoBuf.ProtoEnum(Name = @"ENUM_CAMPTYPE_LM", Value = 1)]
        ENUM_CAMPTYPE_LM = 1,

        [global::System.Xml.Serialization.XmlEnumAttribute("ENUM_CAMPTYPE_BL")]
        [global::ProtoBuf.ProtoEnum(Name = @"ENUM_CAMPTYPE_BL", Value = 2)]
        ENUM_CAMPTYPE_BL = 2,

        /// <summary>
        /// Because this member equals ENUM_CAMPTYPE_NONE, a value compared against either name
        /// gives the same result.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("ENUM_CAMPTYPE_NULL")]
        [global::ProtoBuf.ProtoEnum(Name = @"ENUM_CAMPTYPE_NULL", Value = 0)]
        ENUM_CAMPTYPE_NULL = 0
    }

    /// <summary>
    /// Zero is enumChallenge_NONE, and the two named modes are TEAM at 1 and SINGLE at 2.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "enumChallenge")]
    [global::ProtoBuf.ProtoContract(Name = @"enumChallenge")]
    public enum enumChallenge
    {
        [global::System.Xml.Serialization.XmlEnumAttribute("enumChallenge_NONE")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumChallenge_NONE", Value = 0)]
        enumChallenge_NONE = 0,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumChallenge_TEAM")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumChallenge_TEAM", Value = 1)]
        enumChallenge_TEAM = 1,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumChallenge_SINGLE")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumChallenge_SINGLE", Value = 2)]
        enumChallenge_SINGLE = 2
    }

    /// <summary>
    /// Members run 1 to 9 with no 0, so an unset enumCharType is unnamed rather than
    /// enumChar_Person.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "enumCharType")]
    [global::ProtoBuf.ProtoContract(Name = @"enumCharType")]
    public enum enumCharType
    {
        [global::System.Xml.Serialization.XmlEnumAttribute("enumChar_Person")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumChar_Person", Value = 1)]
        enumChar_Person = 1,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumChar_Company")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumChar_Company", Value = 2)]
        enumChar_Company = 2,

        /// <summary>
        /// Two blacklist codes sit at 3 for persons and 8 for companies, so a test for blacklisting
        /// by value has to check both numbers.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("enumChar_Person_Blacklist")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumChar_Person_Blacklist", Value = 3)]
        enumChar_Person_Blacklist = 3,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumChar_ToBlacklist")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumChar_ToBlacklist", Value = 4)]
        enumChar_ToBlacklist = 4,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumChar_Person_Recruit")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumChar_Person_Recruit", Value = 5)]
        enumChar_Person_Recruit = 5,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumChar_Person_Friend")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumChar_Person_Friend", Value = 6)]
        enumChar_Person_Friend = 6,

        /// <summary>
        /// This member's XML text is exactly enumChar_person_Shop, lowercase p included.
        /// XmlSerializer matches enum text by exact string, so a peer sending a differently cased
        /// form will not map to it.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("enumChar_person_Shop")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumChar_person_Shop", Value = 7)]
        enumChar_person_Shop = 7,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumChar_Company_Blacklist")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumChar_Company_Blacklist", Value = 8)]
        enumChar_Company_Blacklist = 8,

        /// <summary>
        /// enumChar_Robot at 9 is the highest value. A number above 9 casts without error but is
        /// not defined.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("enumChar_Robot")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumChar_Robot", Value = 9)]
        enumChar_Robot = 9
    }

    /// <summary>
    /// Values run consecutively from 0 to 10, with ENUM_CHAT_NONE at 0 as the default for an unset
    /// field.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "enumChatType")]
    [global::ProtoBuf.ProtoContract(Name = @"enumChatType")]
    public enum enumChatType
    {
        [global::System.Xml.Serialization.XmlEnumAttribute("ENUM_CHAT_NONE")]
        [global::ProtoBuf.ProtoEnum(Name = @"ENUM_CHAT_NONE", Value = 0)]
        ENUM_CHAT_NONE = 0,

        [global::System.Xml.Serialization.XmlEnumAttribute("ENUM_CHATTYPE_WORLD")]
        [global::ProtoBuf.ProtoEnum(Name = @"ENUM_CHATTYPE_WORLD", Value = 1)]
        ENUM_CHATTYPE_WORLD = 1,

        [global::System.Xml.Serialization.XmlEnumAttribute("ENUM_CHATTYPE_GUILD")]
        [global::ProtoBuf.ProtoEnum(Name = @"ENUM_CHATTYPE_GUILD", Value = 2)]
        ENUM_CHATTYPE_GUILD = 2,

        [global::System.Xml.Serialization.XmlEnumAttribute("ENUM_CHATTYPE_GM")]
        [global::ProtoBuf.ProtoEnum(Name = @"ENUM_CHATTYPE_GM", Value = 3)]
        ENUM_CHATTYPE_GM = 3,

        [global::System.Xml.Serialization.XmlEnumAttribute("ENUM_CHATTYPE_USER")]
        [global::ProtoBuf.ProtoEnum(Name = @"ENUM_CHATTYPE_USER", Value = 4)]
        ENUM_CHATTYPE_USER = 4,

        /// <summary>
        /// The system channel at 5 and the guild system channel at 6 are separate codes, so a
        /// handler for guild traffic matches 2 and 6 separately.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("ENUM_CHATTYPE_SYS")]
        [global::ProtoBuf.ProtoEnum(Name = @"ENUM_CHATTYPE_SYS", Value = 5)]
        ENUM_CHATTYPE_SYS = 5,

        [global::System.Xml.Serialization.XmlEnumAttribute("ENUM_CHATTYPE_GUILD_SYS")]
        [global::ProtoBuf.ProtoEnum(Name = @"ENUM_CHATTYPE_GUILD_SYS", Value = 6)]
        ENUM_CHATTYPE_GUILD_SYS = 6,

        /// <summary>
        /// Here BL is 7 and LM is 8, the reverse of enumCampType, where LM is 1 and BL is 2.
        /// Mapping a camp to its chat channel needs an explicit switch, not a fixed offset: LM goes
        /// from 1 to 8 (+7) while BL goes from 2 to 7 (+5).
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("ENUM_CHATTYPE_BL")]
        [global::ProtoBuf.ProtoEnum(Name = @"ENUM_CHATTYPE_BL", Value = 7)]
        ENUM_CHATTYPE_BL = 7,

        [global::System.Xml.Serialization.XmlEnumAttribute("ENUM_CHATTYPE_LM")]
        [global::ProtoBuf.ProtoEnum(Name = @"ENUM_CHATTYPE_LM", Value = 8)]
        ENUM_CHATTYPE_LM = 8,

        [global::System.Xml.Serialization.XmlEnumAttribute("ENUM_CHATTYPE_CAMP")]
        [global::ProtoBuf.ProtoEnum(Name = @"ENUM_CHATTYPE_CAMP", Value = 9)]
        ENUM_CHATTYPE_CAMP = 9,

        [global::System.Xml.Serialization.XmlEnumAttribute("ENUM_CHATTYPE_HORN")]
        [global::ProtoBuf.ProtoEnum(Name = @"ENUM_CHATTYPE_HORN", Value = 10)]
        ENUM_CHATTYPE_HORN = 10
    }

    /// <summary>
    /// Zero is NONE, so an unset result reads as NONE. NOOPEN has to be assigned explicitly.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "enumClashResults")]
    [global::ProtoBuf.ProtoContract(Name = @"enumClashResults")]
    public enum enumClashResults
    {
        /// <summary>
        /// NOOPEN is negative. The protobuf standard encodes a negative int32 sign-extended to 64
        /// bits, so -1 takes ten varint bytes, while 0 to 3 take one byte each.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("enumClashResults_NOOPEN")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumClashResults_NOOPEN", Value = -1)]
        enumClashResults_NOOPEN = -1,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumClashResults_NONE")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumClashResults_NONE", Value = 0)]
        enumClashResults_NONE = 0,

        /// <summary>
        /// BL_WIN is 1 and LM_WIN is 2, the reverse of the camp numbering where LM is 1. A result
        /// cannot be built by casting a camp value.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("enumClashResults_BL_WIN")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumClashResults_BL_WIN", Value = 1)]
        enumClashResults_BL_WIN = 1,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumClashResults_LM_WIN")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumClashResults_LM_WIN", Value = 2)]
        enumClashResults_LM_WIN = 2,

        /// <summary>
        /// PEACE at 3 is a distinct outcome from NONE at 0, so a finished draw and an absent result
        /// stay distinguishable.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("enumClashResults_PEACE")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumClashResults_PEACE", Value = 3)]
        enumClashResults_PEACE = 3
    }

    /// <summary>
    /// Each side gets an adjacent pair, HAVE then PROCESS: BL at 1 and 2, LM at 3 and 4. For v in 1
    /// to 4, v &lt;= 2 means BL, and an odd v means HAVE. For example, 3 is LM_HAVE.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "enumClashState")]
    [global::ProtoBuf.ProtoContract(Name = @"enumClashState")]
    public enum enumClashState
    {
        /// <summary>
        /// Zero is NONE, so an unset clash state names neither side.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("enumClashState_NONE")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumClashState_NONE", Value = 0)]
        enumClashState_NONE = 0,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumClashState_BL_HAVE")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumClashState_BL_HAVE", Value = 1)]
        enumClashState_BL_HAVE = 1,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumClashState_BL_PROCESS")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumClashState_BL_PROCESS", Value = 2)]
        enumClashState_BL_PROCESS = 2,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumClashState_LM_HAVE")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumClashState_LM_HAVE", Value = 3)]
        enumClashState_LM_HAVE = 3,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumClashState_LM_PROCESS")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumClashState_LM_PROCESS", Value = 4)]
        enumClashState_LM_PROCESS = 4
    }

    /// <summary>
    /// Zero is NONE and COMMON is 1. The two FUHUO members give each side its own code, BL at 2 and
    /// LM at 3, and the two members after them follow at 4 and 5.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "enumClashType")]
    [global::ProtoBuf.ProtoContract(Name = @"enumClashType")]
    public enum enumClashType
    {
        [global::System.Xml.Serialization.XmlEnumAttribute("enumClashType_NONE")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumClashType_NONE", Value = 0)]
        enumClashType_NONE = 0,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumClashType_COMMON")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumClashType_COMMON", Value = 1)]
        enumClashType_COMMON = 1,

        /// <summary>
        /// BL_FUHUO at 2 comes before LM_FUHUO at 3, the same BL-first order as enumClashState and
        /// the reverse of enumCampType.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("enumClashType_BL_FUHUO")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumClashType_BL_FUHUO", Value = 2)]
        enumClashType_BL_FUHUO = 2,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumClashType_LM_FUHUO")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumClashType_LM_FUHUO", Value = 3)]
        enumClashType_LM_FUHUO = 3,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumClashType_RESOURCES")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumClashType_RESOURCES", Value = 4)]
        enumClashType_RESOURCES = 4,

        /// <summary>
        /// BRIDGE at 5 is the highest value. The range 0 to 5 has no gaps, so v is defined exactly
        /// when 0 &lt;= v &lt;= 5.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("enumClashType_BRIDGE")]
        [global::ProtoBuf.ProtoEnum(Name = @"enumClashType_BRIDGE", Value = 5)]
        enumClashType_BRIDGE = 5
    }

    /// <summary>
    /// Common_Success is 0, so default(enumCommonResult), which a result field holds when nothing
    /// set it, reads as success. The error codes are the nonzero values 1 and 2, and a test such as
    /// result != Common_Success catches both of them along with any unnamed number.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "enumCommonResult")]
    [global::ProtoBuf.ProtoContract(Name = @"enumCommonResult")]
    public enum enumCommonResult
    {
        [global::System.Xml.Serialization.XmlEnumAttribute("Common_Success")]
        [global::ProtoBuf.ProtoEnum(Name = @"Common_Success", Value = 0)]
        Common_Success = 0,

        [global::System.Xml.Serialization.XmlEnumAttribute("Common_SystemError")]
        [global::ProtoBuf.ProtoEnum(Name = @"Common_SystemError", Value = 1)]
        Common_SystemError = 1,

        /// <summary>
        /// Common_LvDown at 2 is the highest named result. A peer sending 3 or more gets a value
        /// that casts but has no name.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("Common_LvDown")]
        [global::ProtoBuf.ProtoEnum(Name = @"Common_LvDown", Value = 2)]
        Common_LvDown = 2
    }
}
