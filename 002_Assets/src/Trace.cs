/*
 * Builds an indented log, where indentation reflects stack depth relative to Reset, and writes it
 * out in one Log.LogInfo call. Reset(true) must precede AddLog and Dump.
 */
using System.Text;
using System.Diagnostics;

public class Trace
{
    private bool _enable;
    private StringBuilder _sb;
    private int _start_count;

    public void Reset(bool bEnable)
    {
        _enable = bEnable;
        if (_enable)
        {
            _sb = new StringBuilder();
            _start_count = new StackTrace().FrameCount;
        }
    }

    public void AddLog(string fmt, params object[] args)
    {
        if (!_enable)
            return;

        // For example, a call two frames deeper than Reset gets two "|  " prefixes, and a
        // shallower call gets none.
        int level = new StackTrace().FrameCount - _start_count;
        for (int i = 0; i < level; i++)
        {
            _sb.Append("|  ");
        }

        _sb.AppendFormat(fmt, args);
        _sb.AppendLine();
    }

    public void Dump()
    {
        if (!_enable)
            return;

        string str = _sb.ToString();
        Log.LogInfo(str);
    }
}
