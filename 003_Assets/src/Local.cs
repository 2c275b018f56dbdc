/// <summary>
/// 双星界面用到的文字 key (Lang.GetString)
/// </summary>
public static class Local
{
	public const string Repair_Title = "Repair_Title";
	public const string Equipment_Strengthen_Equip = "Equipment_Strengthen_Equip";
}
