using System;
using PBBase;

public class PBLoggerConsole : IPBLogger
{
	public static PBLoggerConsole g_PBLoggerConsole;
	public static bool g_bDumpTableTxt;

    public void	WriteLog(string strLev, string tag, string strTxt)
    {
		string strLogLine = "X" + strLev + ":" + tag + ":" + strTxt;
		System.Console.WriteLine(strLogLine);
	}

    static PBLoggerConsole()
    {
		g_PBLoggerConsole = new PBLoggerConsole();
		g_bDumpTableTxt = false;
    }
}
