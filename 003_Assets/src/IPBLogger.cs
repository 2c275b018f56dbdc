/// <summary>
/// Logging contract that takes a level string, a tag and message text.
/// </summary>
public interface IPBLogger
{
    void WriteLog(string strLev, string tag, string strTxt);
}
