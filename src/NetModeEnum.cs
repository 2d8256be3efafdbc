public enum NetModeEnum
{
    none,
    server,
    client
}
