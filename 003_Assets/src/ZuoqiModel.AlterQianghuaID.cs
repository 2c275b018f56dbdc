// The float animation ZuoqiModel plays its crit image with (PropChangePanel.PlayImage's anim_type); the name is its own value.
partial class ZuoqiModel
{
	static class AlterQianghuaID
	{
		public const string PUTONGSHENGXING = "PUTONGSHENGXING";
	}
}
