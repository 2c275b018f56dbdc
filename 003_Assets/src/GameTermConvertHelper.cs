/// <summary>
/// 配置表项里的键名
/// </summary>
public static class GameTermConvertHelper
{
	// 自动选择设置表 (auto_sel_set_items) 每项里给出默认值的键; 与 PetModel 读同类表用的是同一个隐藏串
	public static readonly string UnityToC_FirstKey = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13832);
}
