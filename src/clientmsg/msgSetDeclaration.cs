using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	/// <summary>
	/// Holds repeated CharDeclaration messages under tag 1 in a getter-only list that starts empty.
	/// Decoding appends to that list, and an empty list writes nothing.
	/// </summary>
	[ProtoContract(Name = "msgSetDeclaration")]
	public class msgSetDeclaration : IExtensible
	{
		[ProtoMember(1, Name = "char_declaration", DataFormat = DataFormat.Default)] public List<CharDeclaration> char_declaration { get; } = new List<CharDeclaration>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
