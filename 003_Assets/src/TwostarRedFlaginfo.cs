/// <summary>
/// 双星界面每个装备位的红点信息 (TwostarModel.updateRedflag 生成)
/// </summary>
public class TwostarRedFlaginfo
{
	public int order_by;
	public int start_type;
	public bool pet_flag;
	public bool dress_flag;
	public bool jinlian_flag;
}
