using System.Collections.Generic;

/// <summary>
/// 各种详细提示当前的值（PluginMM.ui）：SplitPorn 设一种提示的值，-1 关掉它
/// </summary>
public class DetailTalkTips
{
    Dictionary<DetailTalkPanel.TalkType, int> _tips = new Dictionary<DetailTalkPanel.TalkType, int>();

    public void SplitPorn(DetailTalkPanel.TalkType type, int value)
    {
        if (value < 0)
            _tips.Remove(type);
        else
            _tips[type] = value;
    }
}
