namespace entity
{
	/// <summary>
	/// Defines codes 1 to 5 that tell voice recording uses apart: chat, flower compete, and three
	/// channel buttons.
	/// </summary>
	public class VoiceRecordType
	{
		public const int VOICE_RECORD_CHAT = 1;
		public const int VOICE_RECORD_FLOWER_COMPETE = 2;
		public const int VOICE_RECORD_CHANNEL_BUTTON_WORLD = 3;
		public const int VOICE_RECORD_CHANNEL_BUTTON_GANG = 4;
		public const int VOICE_RECORD_CHANNEL_BUTTON_PKALL = 5;
	}
}
