/*
 * Event handler signature taking a sender and TypeFormatEventArgs.
 */
namespace ProtoBuf.Meta
{
	public delegate void TypeFormatEventHandler(object sender, TypeFormatEventArgs args);
}
