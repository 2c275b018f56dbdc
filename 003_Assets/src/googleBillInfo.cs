/// <summary>
/// Plain data holder of three public string fields with no behavior; unset fields stay null.
/// </summary>
public class googleBillInfo
{
	public string price;
	public string currencycode;
	public string sku;
}
