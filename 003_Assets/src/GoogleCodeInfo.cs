/// <summary>
/// Plain data holder of five public string fields with no methods or checks; unset fields stay
/// null.
/// </summary>
public class GoogleCodeInfo
{
	public string googleitemcode;
	public string OriginalJson;
	public string itemtype;
	public string Signature;
	public string token;
}
