// The text children ChongzhiJingxiPanel writes by TEXT_ID: named by themselves.
public static class TEXT_ID
{
	public const string TITTTT3 = "TITTTT3";
}
