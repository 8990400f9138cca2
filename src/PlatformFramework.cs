/// <summary>
/// Device and channel strings start empty and stay empty unless a subclass's Init fills the
/// protected fields. Advertiser always returns an empty string.
/// </summary>
public class PlatformFramework
{
    protected string _deviceId = string.Empty;
    protected string _channel = string.Empty;
    protected string _innerChannel = string.Empty;
    protected string _sdkVersion = string.Empty;

    public string DeviceID { get { return _deviceId; } }
    public string Channel { get { return _channel; } }
    public string InnerChannel { get { return _innerChannel; } }
    public string Advertiser { get { return string.Empty; } }

    public virtual void Init()
    {
    }
}
