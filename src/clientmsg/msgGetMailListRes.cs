/*
 * Carries a repeated list of MailData messages under field 1. The list is get-only and
 * initialized, so an empty reply yields an empty list rather than null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgGetMailListRes")]
	public class msgGetMailListRes : IExtensible
	{
		[ProtoMember(1, Name = "mail_data", DataFormat = DataFormat.Default)] public List<MailData> mail_data { get; } = new List<MailData>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
