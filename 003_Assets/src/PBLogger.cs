/// <summary>
/// 编解码日志写到游戏日志 (网络日志)
/// </summary>
public class PBLogger : IPBLogger
{
	public void WriteLog(string strLev, string tag, string strTxt)
	{
		Log.AddNetLog("[pb {0}:{1}] {2}", strLev, tag, strTxt);
	}
}
