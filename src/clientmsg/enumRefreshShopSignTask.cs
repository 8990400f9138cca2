/*
 * Defines four enumerations that fix the numbers and names used for refresh times, shop types,
 * sign-in types and task types. Each member pairs a ProtoEnum attribute, which gives the
 * protobuf-net name and number, with an XmlEnum attribute, which gives the text XmlSerializer
 * reads and writes. The types share no state and need no call order: they are plain value sets
 * carried through both serializers.
 */
namespace clientmsg
{
    /// <summary>
    /// The ProtoContract Name and XmlType TypeName are set explicitly, so renaming the enum in C#
    /// does not by itself change the name either serializer uses; editing these strings does.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "enumRefreshTime")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "enumRefreshTime")]
    public enum enumRefreshTime
    {
        /// <summary>
        /// Zero is the C# default for any enum, so a field of this type that is never assigned
        /// holds enumRefreshTime_NONE; the named members run without gaps from 0 to 4.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("enumRefreshTime_NONE")]
        [global::ProtoBuf.ProtoEnum(Name = "enumRefreshTime_NONE", Value = 0)]
        enumRefreshTime_NONE = 0,

        /// <summary>
        /// Every member states its number twice, in the ProtoEnum attribute and in the initializer,
        /// and the two agree throughout this file. Enums travel as numbers, so renumbering an
        /// existing member changes what previously serialized data reads back as.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("enumRefreshTime_JJC")]
        [global::ProtoBuf.ProtoEnum(Name = "enumRefreshTime_JJC", Value = 1)]
        enumRefreshTime_JJC = 1,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumRefreshTime_BOSS")]
        [global::ProtoBuf.ProtoEnum(Name = "enumRefreshTime_BOSS", Value = 2)]
        enumRefreshTime_BOSS = 2,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumRefreshTime_GUILD")]
        [global::ProtoBuf.ProtoEnum(Name = "enumRefreshTime_GUILD", Value = 3)]
        enumRefreshTime_GUILD = 3,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumRefreshTime_GUILDBOSSAWARD")]
        [global::ProtoBuf.ProtoEnum(Name = "enumRefreshTime_GUILDBOSSAWARD", Value = 4)]
        enumRefreshTime_GUILDBOSSAWARD = 4
    }

    /// <summary>
    /// Values run 0 through 6 without gaps, with enumShopType_None at 0 as the default for an
    /// unassigned field.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "enumShopType")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "enumShopType")]
    public enum enumShopType
    {
        [global::System.Xml.Serialization.XmlEnumAttribute("enumShopType_None")]
        [global::ProtoBuf.ProtoEnum(Name = "enumShopType_None", Value = 0)]
        enumShopType_None = 0,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumShopType_PVP")]
        [global::ProtoBuf.ProtoEnum(Name = "enumShopType_PVP", Value = 1)]
        enumShopType_PVP = 1,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumShopType_Comm")]
        [global::ProtoBuf.ProtoEnum(Name = "enumShopType_Comm", Value = 2)]
        enumShopType_Comm = 2,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumShopType_Guild")]
        [global::ProtoBuf.ProtoEnum(Name = "enumShopType_Guild", Value = 3)]
        enumShopType_Guild = 3,

        /// <summary>
        /// enumShopType_ALL is an ordinary value, 4, not a union of the other members. The enum has
        /// no Flags attribute, and OR-ing PVP, Comm and Guild gives 1|2|3 = 3, which equals Guild
        /// alone, so bitwise masks cannot test shop types.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("enumShopType_ALL")]
        [global::ProtoBuf.ProtoEnum(Name = "enumShopType_ALL", Value = 4)]
        enumShopType_ALL = 4,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumShopType_Secret")]
        [global::ProtoBuf.ProtoEnum(Name = "enumShopType_Secret", Value = 5)]
        enumShopType_Secret = 5,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumShopType_Camp")]
        [global::ProtoBuf.ProtoEnum(Name = "enumShopType_Camp", Value = 6)]
        enumShopType_Camp = 6
    }

    /// <summary>
    /// Three members numbered 0 to 2. Unlike the other enums here, the member names and their XML
    /// and protobuf names all use the upper-case ENUM_SIGNINTYPE_ prefix.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "enumSignInType")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "enumSignInType")]
    public enum enumSignInType
    {
        /// <summary>
        /// XmlSerializer matches enum text exactly, so XML input must use this upper-case spelling.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("ENUM_SIGNINTYPE_NONE")]
        [global::ProtoBuf.ProtoEnum(Name = "ENUM_SIGNINTYPE_NONE", Value = 0)]
        ENUM_SIGNINTYPE_NONE = 0,

        [global::System.Xml.Serialization.XmlEnumAttribute("ENUM_SIGNINTYPE_GENERAL")]
        [global::ProtoBuf.ProtoEnum(Name = "ENUM_SIGNINTYPE_GENERAL", Value = 1)]
        ENUM_SIGNINTYPE_GENERAL = 1,

        [global::System.Xml.Serialization.XmlEnumAttribute("ENUM_SIGNINTYPE_SUPPLEMENT")]
        [global::ProtoBuf.ProtoEnum(Name = "ENUM_SIGNINTYPE_SUPPLEMENT", Value = 2)]
        ENUM_SIGNINTYPE_SUPPLEMENT = 2
    }

    /// <summary>
    /// The numbers are explicit and not contiguous: 6, 7, 10, 11 and 12 have no member, so a
    /// member's number cannot be inferred from its position. Casting one of those integers to this
    /// type is legal C# and gives a value with no name.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "enumTaskType")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "enumTaskType")]
    public enum enumTaskType
    {
        [global::System.Xml.Serialization.XmlEnumAttribute("enumTaskType_None")]
        [global::ProtoBuf.ProtoEnum(Name = "enumTaskType_None", Value = 0)]
        enumTaskType_None = 0,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumTaskType_Zhuxian")]
        [global::ProtoBuf.ProtoEnum(Name = "enumTaskType_Zhuxian", Value = 1)]
        enumTaskType_Zhuxian = 1,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumTaskType_Userlv")]
        [global::ProtoBuf.ProtoEnum(Name = "enumTaskType_Userlv", Value = 2)]
        enumTaskType_Userlv = 2,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumTaskType_SkillUnLock")]
        [global::ProtoBuf.ProtoEnum(Name = "enumTaskType_SkillUnLock", Value = 3)]
        enumTaskType_SkillUnLock = 3,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumTaskType_JobUnLock")]
        [global::ProtoBuf.ProtoEnum(Name = "enumTaskType_JobUnLock", Value = 4)]
        enumTaskType_JobUnLock = 4,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumTaskType_ZhuxianElite")]
        [global::ProtoBuf.ProtoEnum(Name = "enumTaskType_ZhuxianElite", Value = 5)]
        enumTaskType_ZhuxianElite = 5,

        /// <summary>
        /// The numbering jumps from 5 to 8 here. Each value comes from its attribute and
        /// initializer, not from declaration order.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("enumTaskType_Master")]
        [global::ProtoBuf.ProtoEnum(Name = "enumTaskType_Master", Value = 8)]
        enumTaskType_Master = 8,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumTaskType_SuiCong")]
        [global::ProtoBuf.ProtoEnum(Name = "enumTaskType_SuiCong", Value = 9)]
        enumTaskType_SuiCong = 9,

        /// <summary>
        /// After SuiCong at 9 the numbering resumes at 13. From here the values run without gaps up
        /// to 28.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("enumTaskType_DayComplete")]
        [global::ProtoBuf.ProtoEnum(Name = "enumTaskType_DayComplete", Value = 13)]
        enumTaskType_DayComplete = 13,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumTaskType_Gacha")]
        [global::ProtoBuf.ProtoEnum(Name = "enumTaskType_Gacha", Value = 14)]
        enumTaskType_Gacha = 14,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumTaskType_Comm")]
        [global::ProtoBuf.ProtoEnum(Name = "enumTaskType_Comm", Value = 15)]
        enumTaskType_Comm = 15,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumTaskType_Elite")]
        [global::ProtoBuf.ProtoEnum(Name = "enumTaskType_Elite", Value = 16)]
        enumTaskType_Elite = 16,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumTaskType_Gold")]
        [global::ProtoBuf.ProtoEnum(Name = "enumTaskType_Gold", Value = 17)]
        enumTaskType_Gold = 17,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumTaskType_Equip")]
        [global::ProtoBuf.ProtoEnum(Name = "enumTaskType_Equip", Value = 18)]
        enumTaskType_Equip = 18,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumTaskType_JJC")]
        [global::ProtoBuf.ProtoEnum(Name = "enumTaskType_JJC", Value = 19)]
        enumTaskType_JJC = 19,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumTaskType_Monster")]
        [global::ProtoBuf.ProtoEnum(Name = "enumTaskType_Monster", Value = 20)]
        enumTaskType_Monster = 20,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumTaskType_Activity")]
        [global::ProtoBuf.ProtoEnum(Name = "enumTaskType_Activity", Value = 21)]
        enumTaskType_Activity = 21,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumTaskType_Team")]
        [global::ProtoBuf.ProtoEnum(Name = "enumTaskType_Team", Value = 22)]
        enumTaskType_Team = 22,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumTaskType_Tower")]
        [global::ProtoBuf.ProtoEnum(Name = "enumTaskType_Tower", Value = 23)]
        enumTaskType_Tower = 23,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumTaskType_PetSeek")]
        [global::ProtoBuf.ProtoEnum(Name = "enumTaskType_PetSeek", Value = 24)]
        enumTaskType_PetSeek = 24,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumTaskType_WorldChat")]
        [global::ProtoBuf.ProtoEnum(Name = "enumTaskType_WorldChat", Value = 25)]
        enumTaskType_WorldChat = 25,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumTaskType_CampFight")]
        [global::ProtoBuf.ProtoEnum(Name = "enumTaskType_CampFight", Value = 26)]
        enumTaskType_CampFight = 26,

        [global::System.Xml.Serialization.XmlEnumAttribute("enumTaskType_Mine")]
        [global::ProtoBuf.ProtoEnum(Name = "enumTaskType_Mine", Value = 27)]
        enumTaskType_Mine = 27,

        /// <summary>
        /// enumTaskType_Userlv_New is its own value, 28, separate from enumTaskType_Userlv at 2.
        /// Data carrying either number decodes to its own member, so code that handles one does not
        /// cover the other.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("enumTaskType_Userlv_New")]
        [global::ProtoBuf.ProtoEnum(Name = "enumTaskType_Userlv_New", Value = 28)]
        enumTaskType_Userlv_New = 28
    }
}
