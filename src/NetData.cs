/// <summary>
/// One message to the peer: its kind and its text.
/// </summary>
public class NetData
{
    public NetEnum netEnum;
    public string message;

    public NetData(NetEnum netEnum, string message)
    {
        this.netEnum = netEnum;
        this.message = message;
    }
}
