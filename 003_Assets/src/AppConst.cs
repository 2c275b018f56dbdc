// 排行榜第一名展示用的房间名 (named after itself)
public static class AppConst
{
	public const string ToplistTop1Room = "ToplistTop1Room";
}
