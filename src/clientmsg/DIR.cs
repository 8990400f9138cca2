/*
 * Eight directions numbered clockwise from up as 0 to 7, plus DIR_ERROR at 8, each serialized by
 * protobuf and XML under its attribute name.
 */
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "DIR"), XmlType(TypeName = "DIR")]
	public enum DIR
	{
		/// <summary>
		/// Numbering starts at 0, and each ProtoEnum Value matches its position, so the opposite
		/// direction is (value + 4) mod 8; for example, DIR_UP 0 becomes DIR_DOWN 4, and DIR_LEFT 6
		/// becomes (6 + 4) mod 8 = 2, which is DIR_RIGHT.
		/// </summary>
		[ProtoEnum(Name = "DIR_UP", Value = 0), XmlEnum("DIR_UP")]
		DIR_UP,
		[ProtoEnum(Name = "DIR_UPRIGHT", Value = 1), XmlEnum("DIR_UPRIGHT")]
		DIR_UPRIGHT,
		[ProtoEnum(Name = "DIR_RIGHT", Value = 2), XmlEnum("DIR_RIGHT")]
		DIR_RIGHT,
		[ProtoEnum(Name = "DIR_DOWNRIGHT", Value = 3), XmlEnum("DIR_DOWNRIGHT")]
		DIR_DOWNRIGHT,
		[ProtoEnum(Name = "DIR_DOWN", Value = 4), XmlEnum("DIR_DOWN")]
		DIR_DOWN,
		[ProtoEnum(Name = "DIR_DOWNLEFT", Value = 5), XmlEnum("DIR_DOWNLEFT")]
		DIR_DOWNLEFT,
		[ProtoEnum(Name = "DIR_LEFT", Value = 6), XmlEnum("DIR_LEFT")]
		DIR_LEFT,
		[ProtoEnum(Name = "DIR_UPLEFT", Value = 7), XmlEnum("DIR_UPLEFT")]
		DIR_UPLEFT,
		/// <summary>
		/// DIR_ERROR follows the eight directions, so its value 8 lies outside the range 0 to 7.
		/// </summary>
		[ProtoEnum(Name = "DIR_ERROR", Value = 8), XmlEnum("DIR_ERROR")]
		DIR_ERROR
	}
}
