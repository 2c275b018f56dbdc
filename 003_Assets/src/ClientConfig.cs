// Prefixes of the Lang keys / dialog ids LinWeiTaskControl builds as prefix + prefix + number.
// Values not fixed by the code: each is its own name.
public static class ClientConfig
{
    public const string FILE_SERVER_MESSAGE = "FILE_SERVER_MESSAGE";
    public const string LINWEI_MESSAGE = "LINWEI_MESSAGE";
}
