/*
 * Defines the data contracts that protobuf-net and XmlSerializer turn into messages for pet races,
 * praise and trample times, achievements, mining grids, energy production and fight stats. Each of
 * the ten classes pairs private backing fields with plain get/set properties, and the attributes
 * carry the wire contract: the ProtoMember number is the protobuf tag and the XmlElement Order is
 * the XML element order. Containers such as RaceInfo, LastRaceVideo and MineInfo nest the smaller
 * classes as repeated or single sub-messages. No member has logic beyond storing a value, so any
 * rule between fields has to be kept by the code that fills them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
namespace clientmsg
{
	/// <summary>
	/// One pet entered in a race, with its owner name, table id, win rate, three reward amounts and
	/// rank, sent as a RaceInfo or LastRaceVideo list entry.
	/// </summary>
	[Serializable, XmlType(TypeName="RacePet"), ProtoContract(Name="RacePet")]
	public class RacePet : IExtensible
	{
		/// <summary>
		/// The uint fields use DataFormat.TwosComplement, which for an unsigned value is a plain
		/// varint, so a raceIndex of 300 goes out as 08 AC 02: key byte 0x08 is tag 1 with wire
		/// type 0, and 300 splits into the 7-bit groups 0x2C (with the continuation bit, 0xAC) and
		/// 0x02.
		/// </summary>
		private uint _raceIndex;
		/// <summary>
		/// This starts as string.Empty, which matches the DefaultValue("") below, so an unset name
		/// is left off the wire and read back as an empty string rather than null.
		/// </summary>
		private string _petMasterName = string.Empty;
		private uint _petTableID;
		private uint _winRate;
		private uint _winDiamond;
		private uint _winGold;
		private uint _winCabbage;
		private uint _rank;
		/// <summary>
		/// This holds the protobuf-net extension data for this instance, meaning fields in incoming
		/// bytes that match no ProtoMember. It is created lazily on first use and written out again
		/// on reserialization, so such fields survive a read-modify-write pass.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// With IsRequired=false, protobuf-net skips writing a member whose value equals its
		/// DefaultValue, and a reader that finds the tag absent leaves the member at that default,
		/// so zero costs no bytes.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="raceIndex", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("raceIndex", Order=1)]
		public uint raceIndex
		{
			get
			{
				return this._raceIndex;
			}
			set
			{
				this._raceIndex = value;
			}
		}
		[ProtoMember(2, IsRequired=false, Name="petMasterName", DataFormat=DataFormat.Default), DefaultValue(""), XmlElement("petMasterName", Order=2)]
		public string petMasterName
		{
			get
			{
				return this._petMasterName;
			}
			set
			{
				this._petMasterName = value;
			}
		}
		[ProtoMember(3, IsRequired=false, Name="petTableID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("petTableID", Order=3)]
		public uint petTableID
		{
			get
			{
				return this._petTableID;
			}
			set
			{
				this._petTableID = value;
			}
		}
		[ProtoMember(4, IsRequired=false, Name="winRate", DataFormat=DataFormat.TwosComplement), XmlElement("winRate", Order=4), DefaultValue(0L)]
		public uint winRate
		{
			get
			{
				return this._winRate;
			}
			set
			{
				this._winRate = value;
			}
		}
		[ProtoMember(5, IsRequired=false, Name="winDiamond", DataFormat=DataFormat.TwosComplement), XmlElement("winDiamond", Order=5), DefaultValue(0L)]
		public uint winDiamond
		{
			get
			{
				return this._winDiamond;
			}
			set
			{
				this._winDiamond = value;
			}
		}
		[ProtoMember(6, IsRequired=false, Name="winGold", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("winGold", Order=6)]
		public uint winGold
		{
			get
			{
				return this._winGold;
			}
			set
			{
				this._winGold = value;
			}
		}
		[ProtoMember(7, IsRequired=false, Name="winCabbage", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("winCabbage", Order=7)]
		public uint winCabbage
		{
			get
			{
				return this._winCabbage;
			}
			set
			{
				this._winCabbage = value;
			}
		}
		[ProtoMember(8, IsRequired=false, Name="rank", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("rank", Order=8)]
		public uint rank
		{
			get
			{
				return this._rank;
			}
			set
			{
				this._rank = value;
			}
		}
		/// <summary>
		/// This is an explicit interface implementation, so it is reached only through an
		/// IExtensible reference such as the one the serializer uses. The createIfMissing flag
		/// decides whether a missing extension store is allocated or null comes back.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Links a character id to a race index; the two fields together record which race entry a
	/// character is tied to, and the pairing means nothing until code outside these classes
	/// resolves the index.
	/// </summary>
	[Serializable, XmlType(TypeName="RaceMan"), ProtoContract(Name="RaceMan")]
	public class RaceMan : IExtensible
	{
		private uint _charid;
		private uint _raceIndex;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired=false, Name="charid", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("charid", Order=1)]
		public uint charid
		{
			get
			{
				return this._charid;
			}
			set
			{
				this._charid = value;
			}
		}
		[ProtoMember(2, IsRequired=false, Name="raceIndex", DataFormat=DataFormat.TwosComplement), XmlElement("raceIndex", Order=2), DefaultValue(0L)]
		public uint raceIndex
		{
			get
			{
				return this._raceIndex;
			}
			set
			{
				this._raceIndex = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Snapshot of a finished race, repeating the pet and character lists plus an event value in
	/// the same tag numbers RaceInfo uses for its own copies.
	/// </summary>
	[Serializable, XmlType(TypeName="LastRaceVideo"), ProtoContract(Name="LastRaceVideo")]
	public class LastRaceVideo : IExtensible
	{
		/// <summary>
		/// Both lists start empty, so the deserializer can append to them and callers can Add
		/// without a null check. The setters swap in the list object itself, so after a set, any
		/// earlier reference held elsewhere is no longer the one serialized.
		/// </summary>
		private List<RacePet> _lstRacePet = new List<RacePet>();
		private List<RaceMan> _lstRaceMan = new List<RaceMan>();
		private uint _event;
		private IExtension extensionObject;
		/// <summary>
		/// Neither repeated field sets IsPacked, so each element goes out as its own
		/// length-delimited entry under tag 1 or 2, and an empty list writes nothing.
		/// </summary>
		[ProtoMember(1, Name="lstRacePet", DataFormat=DataFormat.Default), XmlElement("lstRacePet", Order=1)]
		public List<RacePet> lstRacePet
		{
			get
			{
				return this._lstRacePet;
			}
			set
			{
				this._lstRacePet = value;
			}
		}
		[XmlElement("lstRaceMan", Order=2), ProtoMember(2, Name="lstRaceMan", DataFormat=DataFormat.Default)]
		public List<RaceMan> lstRaceMan
		{
			get
			{
				return this._lstRaceMan;
			}
			set
			{
				this._lstRaceMan = value;
			}
		}
		[ProtoMember(3, IsRequired=false, Name="event", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("event", Order=3)]
		public uint @event
		{
			get
			{
				return this._event;
			}
			set
			{
				this._event = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Live state of a race: current pets and characters, an event value, when the last race began,
	/// the state, a nested replay of the previous race and a list of ids.
	/// </summary>
	[Serializable, XmlType(TypeName="RaceInfo"), ProtoContract(Name="RaceInfo")]
	public class RaceInfo : IExtensible
	{
		private List<RacePet> _lstRacePet = new List<RacePet>();
		private uint _event;
		private List<RaceMan> _lstRaceMan = new List<RaceMan>();
		private ulong _lastRaceBeginSec;
		/// <summary>
		/// The initializer sets the same value as the DefaultValue on raceState, so a freshly built
		/// RaceInfo writes no raceState field and a reader that finds it absent also ends up at
		/// RaceState_Begin.
		/// </summary>
		private RaceState _raceState = RaceState.RaceState_Begin;
		private LastRaceVideo _lastRaceVideo;
		private List<uint> _lst1stUnHandled = new List<uint>();
		private IExtension extensionObject;
		[ProtoMember(1, Name="lstRacePet", DataFormat=DataFormat.Default), XmlElement("lstRacePet", Order=1)]
		public List<RacePet> lstRacePet
		{
			get
			{
				return this._lstRacePet;
			}
			set
			{
				this._lstRacePet = value;
			}
		}
		/// <summary>
		/// The event property is declared before lstRaceMan but carries tag 3 and XML order 3,
		/// while lstRaceMan has 2; serializers go by those numbers, not declaration order, so
		/// moving members around changes nothing on the wire.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name="event", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("event", Order=3)]
		public uint @event
		{
			get
			{
				return this._event;
			}
			set
			{
				this._event = value;
			}
		}
		[ProtoMember(2, Name="lstRaceMan", DataFormat=DataFormat.Default), XmlElement("lstRaceMan", Order=2)]
		public List<RaceMan> lstRaceMan
		{
			get
			{
				return this._lstRaceMan;
			}
			set
			{
				this._lstRaceMan = value;
			}
		}
		/// <summary>
		/// As a ulong varint this takes from one byte for values under 128 up to ten bytes at the
		/// top of the range; zero is not written.
		/// </summary>
		[XmlElement("lastRaceBeginSec", Order=4), ProtoMember(4, IsRequired=false, Name="lastRaceBeginSec", DataFormat=DataFormat.TwosComplement), DefaultValue(0f)]
		public ulong lastRaceBeginSec
		{
			get
			{
				return this._lastRaceBeginSec;
			}
			set
			{
				this._lastRaceBeginSec = value;
			}
		}
		[XmlElement("raceState", Order=5), ProtoMember(5, IsRequired=false, Name="raceState", DataFormat=DataFormat.TwosComplement), DefaultValue(RaceState.RaceState_Begin)]
		public RaceState raceState
		{
			get
			{
				return this._raceState;
			}
			set
			{
				this._raceState = value;
			}
		}
		/// <summary>
		/// A null replay, which is the initial value and the declared default, is simply omitted.
		/// When set, the whole LastRaceVideo is written as one length-delimited sub-message under
		/// tag 6.
		/// </summary>
		[ProtoMember(6, IsRequired=false, Name="lastRaceVideo", DataFormat=DataFormat.Default), DefaultValue(null), XmlElement("lastRaceVideo", Order=6)]
		public LastRaceVideo lastRaceVideo
		{
			get
			{
				return this._lastRaceVideo;
			}
			set
			{
				this._lastRaceVideo = value;
			}
		}
		/// <summary>
		/// Repeated and unpacked, so a list [1, 2] is written as 38 01 38 02, one key byte 0x38
		/// (tag 7, varint) before each value.
		/// </summary>
		[ProtoMember(7, Name="lst1stUnHandled", DataFormat=DataFormat.TwosComplement), XmlElement("lst1stUnHandled", Order=7)]
		public List<uint> lst1stUnHandled
		{
			get
			{
				return this._lst1stUnHandled;
			}
			set
			{
				this._lst1stUnHandled = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Two stored timestamps, one for the last praise and one for the last trample, both zero and
	/// unwritten until set.
	/// </summary>
	[Serializable, XmlType(TypeName="PraiseTrampleInfo"), ProtoContract(Name="PraiseTrampleInfo")]
	public class PraiseTrampleInfo : IExtensible
	{
		private ulong _lastPraiseTime;
		private ulong _lastTrampleTime;
		private IExtension extensionObject;
		[DefaultValue(0f), XmlElement("lastPraiseTime", Order=1), ProtoMember(1, IsRequired=false, Name="lastPraiseTime", DataFormat=DataFormat.TwosComplement)]
		public ulong lastPraiseTime
		{
			get
			{
				return this._lastPraiseTime;
			}
			set
			{
				this._lastPraiseTime = value;
			}
		}
		[DefaultValue(0f), XmlElement("lastTrampleTime", Order=2), ProtoMember(2, IsRequired=false, Name="lastTrampleTime", DataFormat=DataFormat.TwosComplement)]
		public ulong lastTrampleTime
		{
			get
			{
				return this._lastTrampleTime;
			}
			set
			{
				this._lastTrampleTime = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Achievement progress: a point total and two id lists; the lists keep whatever values and
	/// order they are given, duplicates included, since nothing here filters them.
	/// </summary>
	[Serializable, XmlType(TypeName="AchievementInfo"), ProtoContract(Name="AchievementInfo")]
	public class AchievementInfo : IExtensible
	{
		private uint _point;
		private List<uint> _lstAlreadyAchievement = new List<uint>();
		private List<uint> _lstAlreadyGradeShopAward = new List<uint>();
		private IExtension extensionObject;
		/// <summary>
		/// Tag 1 is the list even though point is declared first, so the XML element order and the
		/// protobuf tags follow these numbers rather than field order.
		/// </summary>
		[XmlElement("lstAlreadyAchievement", Order=1), ProtoMember(1, Name="lstAlreadyAchievement", DataFormat=DataFormat.TwosComplement)]
		public List<uint> lstAlreadyAchievement
		{
			get
			{
				return this._lstAlreadyAchievement;
			}
			set
			{
				this._lstAlreadyAchievement = value;
			}
		}
		[ProtoMember(2, IsRequired=false, Name="point", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("point", Order=2)]
		public uint point
		{
			get
			{
				return this._point;
			}
			set
			{
				this._point = value;
			}
		}
		[XmlElement("lstAlreadyGradeShopAward", Order=3), ProtoMember(3, Name="lstAlreadyGradeShopAward", DataFormat=DataFormat.TwosComplement)]
		public List<uint> lstAlreadyGradeShopAward
		{
			get
			{
				return this._lstAlreadyGradeShopAward;
			}
			set
			{
				this._lstAlreadyGradeShopAward = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// A single mining cell with an exploit flag, an award index, an optional dropped item and a
	/// grid number.
	/// </summary>
	[Serializable, XmlType(TypeName="MineGrid"), ProtoContract(Name="MineGrid")]
	public class MineGrid : IExtensible
	{
		private bool _exploit;
		private uint _awardIndex;
		private DropItemInfo _dropItem;
		private uint _gridNum;
		private IExtension extensionObject;
		/// <summary>
		/// A bool is encoded as a varint of 0 or 1; false matches the default and is omitted.
		/// </summary>
		[DefaultValue(false), ProtoMember(1, IsRequired=false, Name="exploit", DataFormat=DataFormat.Default), XmlElement("exploit", Order=1)]
		public bool exploit
		{
			get
			{
				return this._exploit;
			}
			set
			{
				this._exploit = value;
			}
		}
		[DefaultValue(0L), XmlElement("awardIndex", Order=2), ProtoMember(2, IsRequired=false, Name="awardIndex", DataFormat=DataFormat.TwosComplement)]
		public uint awardIndex
		{
			get
			{
				return this._awardIndex;
			}
			set
			{
				this._awardIndex = value;
			}
		}
		/// <summary>
		/// A null drop means no tag 3 on the wire; a non-null DropItemInfo is nested as its own
		/// length-delimited message.
		/// </summary>
		[DefaultValue(null), XmlElement("dropItem", Order=3), ProtoMember(3, IsRequired=false, Name="dropItem", DataFormat=DataFormat.Default)]
		public DropItemInfo dropItem
		{
			get
			{
				return this._dropItem;
			}
			set
			{
				this._dropItem = value;
			}
		}
		[DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="gridNum", DataFormat=DataFormat.TwosComplement), XmlElement("gridNum", Order=4)]
		public uint gridNum
		{
			get
			{
				return this._gridNum;
			}
			set
			{
				this._gridNum = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// A mine's state: the grid cells, level, experience, an exploit counter and two grid numbers.
	/// The grid numbers are plain uints, so nothing here requires them to match a gridNum in
	/// lstMineGrid.
	/// </summary>
	[Serializable, XmlType(TypeName="MineInfo"), ProtoContract(Name="MineInfo")]
	public class MineInfo : IExtensible
	{
		private List<MineGrid> _lstMineGrid = new List<MineGrid>();
		private uint _level;
		private uint _exp;
		private uint _exploitCount;
		private uint _exploreGridNum;
		private uint _lastExploitGridNum;
		private IExtension extensionObject;
		[ProtoMember(1, Name="lstMineGrid", DataFormat=DataFormat.Default), XmlElement("lstMineGrid", Order=1)]
		public List<MineGrid> lstMineGrid
		{
			get
			{
				return this._lstMineGrid;
			}
			set
			{
				this._lstMineGrid = value;
			}
		}
		[ProtoMember(2, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement), XmlElement("level", Order=2), DefaultValue(0L)]
		public uint level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}
		[DefaultValue(0L), XmlElement("exp", Order=3), ProtoMember(3, IsRequired=false, Name="exp", DataFormat=DataFormat.TwosComplement)]
		public uint exp
		{
			get
			{
				return this._exp;
			}
			set
			{
				this._exp = value;
			}
		}
		[ProtoMember(4, IsRequired=false, Name="exploitCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("exploitCount", Order=4)]
		public uint exploitCount
		{
			get
			{
				return this._exploitCount;
			}
			set
			{
				this._exploitCount = value;
			}
		}
		[ProtoMember(5, IsRequired=false, Name="exploreGridNum", DataFormat=DataFormat.TwosComplement), XmlElement("exploreGridNum", Order=5), DefaultValue(0L)]
		public uint exploreGridNum
		{
			get
			{
				return this._exploreGridNum;
			}
			set
			{
				this._exploreGridNum = value;
			}
		}
		[ProtoMember(6, IsRequired=false, Name="lastExploitGridNum", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("lastExploitGridNum", Order=6)]
		public uint lastExploitGridNum
		{
			get
			{
				return this._lastExploitGridNum;
			}
			set
			{
				this._lastExploitGridNum = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Energy for production, the time of the last recovery and a purchase count, stored as given
	/// with no recovery math applied here.
	/// </summary>
	[Serializable, XmlType(TypeName="ProduceInfo"), ProtoContract(Name="ProduceInfo")]
	public class ProduceInfo : IExtensible
	{
		private uint _energy;
		private ulong _lastRecoverTime;
		private uint _buyCount;
		private IExtension extensionObject;
		[DefaultValue(0L), XmlElement("energy", Order=1), ProtoMember(1, IsRequired=false, Name="energy", DataFormat=DataFormat.TwosComplement)]
		public uint energy
		{
			get
			{
				return this._energy;
			}
			set
			{
				this._energy = value;
			}
		}
		[ProtoMember(2, IsRequired=false, Name="lastRecoverTime", DataFormat=DataFormat.TwosComplement), XmlElement("lastRecoverTime", Order=2), DefaultValue(0f)]
		public ulong lastRecoverTime
		{
			get
			{
				return this._lastRecoverTime;
			}
			set
			{
				this._lastRecoverTime = value;
			}
		}
		[DefaultValue(0L), XmlElement("buyCount", Order=3), ProtoMember(3, IsRequired=false, Name="buyCount", DataFormat=DataFormat.TwosComplement)]
		public uint buyCount
		{
			get
			{
				return this._buyCount;
			}
			set
			{
				this._buyCount = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Combat numbers for one fighter: maximum and current HP, damage and power.
	/// </summary>
	[Serializable, XmlType(TypeName="FightAttribute"), ProtoContract(Name="FightAttribute")]
	public class FightAttribute : IExtensible
	{
		private uint _max_hp;
		private uint _cur_hp;
		private uint _damage;
		private uint _power;
		private IExtension extensionObject;
		/// <summary>
		/// The setters store any uint, so nothing here keeps cur_hp at or below max_hp; code that
		/// changes one has to check the other itself.
		/// </summary>
		[XmlElement("max_hp", Order=1), ProtoMember(1, IsRequired=false, Name="max_hp", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
		public uint max_hp
		{
			get
			{
				return this._max_hp;
			}
			set
			{
				this._max_hp = value;
			}
		}
		[ProtoMember(2, IsRequired=false, Name="cur_hp", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("cur_hp", Order=2)]
		public uint cur_hp
		{
			get
			{
				return this._cur_hp;
			}
			set
			{
				this._cur_hp = value;
			}
		}
		[ProtoMember(3, IsRequired=false, Name="damage", DataFormat=DataFormat.TwosComplement), XmlElement("damage", Order=3), DefaultValue(0L)]
		public uint damage
		{
			get
			{
				return this._damage;
			}
			set
			{
				this._damage = value;
			}
		}
		[DefaultValue(0L), XmlElement("power", Order=4), ProtoMember(4, IsRequired=false, Name="power", DataFormat=DataFormat.TwosComplement)]
		public uint power
		{
			get
			{
				return this._power;
			}
			set
			{
				this._power = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
