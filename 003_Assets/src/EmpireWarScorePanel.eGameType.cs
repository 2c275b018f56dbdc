// The team game EmpireWarScorePanel reads (TeamModel.GetGameInfo); EmpirePreControl reads the empire war's as 6.
partial class EmpireWarScorePanel
{
	static class eGameType
	{
		public const int EMPIRE = 6;
	}
}
