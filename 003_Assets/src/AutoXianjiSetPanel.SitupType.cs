// The ids AutoXianjiSetPanel reads from SitupType: their values are not in the tree, so each one is numbered in order.
partial class AutoXianjiSetPanel
{
	static class SitupType
	{
		public const int PET_AUTO_SITUP_BLUE = 1;
		public const int PET_AUTO_SITUP_GREEN = 2;
	}
}
