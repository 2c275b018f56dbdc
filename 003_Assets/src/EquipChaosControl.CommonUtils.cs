// The text lookup EquipChaosControl names its flag by (the language table's text of a key).
partial class EquipChaosControl
{
	static class CommonUtils
	{
		public static string GetText2(string key)
		{
			return Lang.GetString(key);
		}
	}
}
