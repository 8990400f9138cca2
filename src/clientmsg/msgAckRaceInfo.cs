/*
 * Carries a yesterday flag, an event number, a race index and a repeated list of RacePet messages.
 * The list is get-only and created up front, so it is never null after reading.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgAckRaceInfo")]
	public class msgAckRaceInfo : IExtensible
	{
		[ProtoMember(1, Name = "yesterday", DataFormat = DataFormat.Default)] public bool yesterday { get; set; }
		/// <summary>
		/// The @ prefix only lets the C# keyword serve as a property name; the wire name stays
		/// event.
		/// </summary>
		[ProtoMember(2, Name = "event", DataFormat = DataFormat.TwosComplement)] public uint @event { get; set; }
		[ProtoMember(3, Name = "raceIndex", DataFormat = DataFormat.TwosComplement)] public uint raceIndex { get; set; }
		[ProtoMember(4, Name = "lstRacePet", DataFormat = DataFormat.Default)] public List<RacePet> lstRacePet { get; } = new List<RacePet>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
