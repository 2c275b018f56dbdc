// 界面特效的资源名: name-as-value
static class UIEffectType
{
	public const string EF_UIClick = "EF_UIClick";					// 点击
	public const string EF_XinShouJinQiang = "EF_XinShouJinQiang";	// 新手进枪
}
