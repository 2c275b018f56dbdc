// The directional-gift node MineralWarModel reports a failure to (DirectionalGiftControl.SetFailed); the other callers pass 1,2,3,5,7,9.
partial class MineralWarModel
{
	static class PromptEvent
	{
		public const int MineFail = 4;  // value not fixed by the code
	}
}
