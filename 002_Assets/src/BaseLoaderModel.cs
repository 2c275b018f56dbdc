/// <summary>
/// Model grouping the base loader control with account, server region and proxy data.
/// </summary>
public class BaseLoaderModel : Model
{
    public BaseLoaderControl control;
    public AccountInfoRegion account_region;
    public ServerInfoRegion server_region;
    public ServerInfoProxy server_proxy;
}
