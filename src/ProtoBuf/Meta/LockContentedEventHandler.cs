/*
 * Event handler signature taking a sender and LockContentedEventArgs.
 */
namespace ProtoBuf.Meta
{
	public delegate void LockContentedEventHandler(object sender, LockContentedEventArgs args);
}
