/*
 * Implicit member choice: none, all public, or all fields, with None at 0.
 */
namespace ProtoBuf
{
	public enum ImplicitFields
	{
		None,
		AllPublic,
		AllFields
	}
}
