/*
 * Wraps a RankRefresh payload with an OrderProcDBType, a swap flag and a msgRefreshPVPFightRecord,
 * as optional protobuf fields 1 to 4 with the same XML order. Both nested messages default to
 * null, so a sender can set only the parts it needs, and a reader must check each one for null.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[Serializable, XmlType(TypeName="msgRankRefresh"), ProtoContract(Name="msgRankRefresh")]
	public class msgRankRefresh : IExtensible
	{
		private RankRefresh _refresh;
		private OrderProcDBType _procdbtype;
		private bool _b_swap;
		private msgRefreshPVPFightRecord _refreshpvprecord;
		private IExtension extensionObject;
		[DefaultValue(null), XmlElement("refresh", Order=1), ProtoMember(1, IsRequired=false, Name="refresh", DataFormat=DataFormat.Default)]
		public RankRefresh refresh
		{
			get
			{
				return this._refresh;
			}
			set
			{
				this._refresh = value;
			}
		}
		/// <summary>
		/// The enum is written as its integer value, and enumOrderDB_None is the default, so it is
		/// not written.
		/// </summary>
		[DefaultValue(OrderProcDBType.enumOrderDB_None), ProtoMember(2, IsRequired=false, Name="procdbtype", DataFormat=DataFormat.TwosComplement), XmlElement("procdbtype", Order=2)]
		public OrderProcDBType procdbtype
		{
			get
			{
				return this._procdbtype;
			}
			set
			{
				this._procdbtype = value;
			}
		}
		/// <summary>
		/// False is the default, so b_swap appears on the wire only when it is true.
		/// </summary>
		[DefaultValue(false), XmlElement("b_swap", Order=3), ProtoMember(3, IsRequired=false, Name="b_swap", DataFormat=DataFormat.Default)]
		public bool b_swap
		{
			get
			{
				return this._b_swap;
			}
			set
			{
				this._b_swap = value;
			}
		}
		/// <summary>
		/// A null record leaves field 4 out entirely, while a record that is present but empty
		/// still decodes to a non-null instance.
		/// </summary>
		[DefaultValue(null), XmlElement("refreshpvprecord", Order=4), ProtoMember(4, IsRequired=false, Name="refreshpvprecord", DataFormat=DataFormat.Default)]
		public msgRefreshPVPFightRecord refreshpvprecord
		{
			get
			{
				return this._refreshpvprecord;
			}
			set
			{
				this._refreshpvprecord = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
