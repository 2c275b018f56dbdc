// 录音的用途 (voice record target)
public enum eVoiceRecordTarget
{
	Private = 1,	// 私聊 value not fixed by the code
}
