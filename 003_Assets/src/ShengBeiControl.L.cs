// 圣杯玩法的文本号 (lang keys: the tree does not hold them, each is named after itself)
internal partial class ShengBeiControl
{
	static class L
	{
		public const string SCENE_LEAVE_SHENGBEI = "SCENE_LEAVE_SHENGBEI";
		public const string SHENGBEI_NOT_OPEN = "SHENGBEI_NOT_OPEN";
	}
}
