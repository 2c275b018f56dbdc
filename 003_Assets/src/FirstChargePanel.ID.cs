// The child ids FirstChargePanel.OnClick compares with: named by themselves.
public partial class FirstChargePanel
{
	static class ID
	{
		public const string Close = "Close";
	}
}
