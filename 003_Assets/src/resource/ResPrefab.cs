namespace resource
{
	// The prefab resource ids the fashion page loads by ResPrefab: named by themselves.
	public static class ResPrefab
	{
		public const string ScreenBGRoom_Pcall = "ScreenBGRoom_Pcall";
	}
}
