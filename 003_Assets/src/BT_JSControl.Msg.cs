// 最强战队观战的子玩法号
public partial class BT_JSControl
{
	static class PlayBestTeamMgrMsg
	{
		public const int OTHERS_TEAM = 16001;	// 观看其他战队 value not fixed by the code
	}
}
