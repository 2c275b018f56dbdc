// The rooms ZuoqiTrainLogic creates; their resource names are not in the tree, so each is its own name.
partial class ZuoqiTrainLogic
{
	static class ResPath
	{
		public const string HorseRoom = "HorseRoom";
		public const string BgUIRoom = "BgUIRoom";
	}
}
