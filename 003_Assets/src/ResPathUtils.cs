/// <summary>
/// 资源路径前缀
/// </summary>
public static class ResPathUtils
{
	// 界面图片 (sprite) 名的前缀; 代码里没有原值, 为空时直接按图片名找
	public const string img_file_path = "";
}
