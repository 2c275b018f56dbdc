/// <summary>
/// GuiAppearRoom 的镜头取景方式: 全身, 上半身, 自定义(不自动调整镜头)
/// </summary>
public enum AppearViewType
{
	None,
	All,
	UpHalf,
	Custom,
}
