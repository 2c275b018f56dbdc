/// <summary>
/// Carries a PK server's host, IP address and port from the register reply.
/// </summary>
internal class PkServerInfo
{
	public string host;

	public string ip;

	public int port;
}
