/// <summary>
/// An empty class with no fields or methods declared on it.
/// </summary>
public class ChannelServer
{
}
