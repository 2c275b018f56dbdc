/*
 * Holds the rob open start and end times as HH:mm text constants; instances carry no state.
 */
namespace entity
{
	public class ChPetBaowuChipConfig
	{
		public const string ROB_OPEN_START_TIME = "09:00";
		public const string ROB_OPEN_END_TIME = "23:00";

		public ChPetBaowuChipConfig ()
		{
		}
	}
}
