/// <summary>
/// Socket states numbered 0 to 3, from StateNone to StateConnected.
/// </summary>
public enum SocketState
{
    StateNone = 0,
    StateDisconnect = 1,
    StateConnecting = 2,
    StateConnected = 3,
}
