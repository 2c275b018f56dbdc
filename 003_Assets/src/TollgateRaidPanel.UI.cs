// The sprite names TollgateRaidPanel reads from UI: the tree does not hold them, each is named after itself.
partial class TollgateRaidPanel
{
	static class UI
	{
		public const string IMG_IMG_KJIAZ02T = "IMG_IMG_KJIAZ02T";
		public const string IMG_IMG_KJIAZ03T = "IMG_IMG_KJIAZ03T";
		public const string IMG_IMG_SUIPIANKUANG = "IMG_IMG_SUIPIANKUANG";
	}
}
