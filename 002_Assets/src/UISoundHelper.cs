using UnityEngine.EventSystems;
using UnityEngine.UI;

// 界面控件的默认音效: 点击按钮/切换开关时播放
public static class UISoundHelper
{
    public const int SOUND_CLICK = 50005;
    public const int SOUND_CHANGE = 50014;

    static bool _inited;
    static bool _click_played;

    public static void Init()
    {
        _inited = true;
    }

    public static void OnClickStart(UIBehaviour sender)
    {
        _click_played = false;
    }

    // 逻辑中没有自己播放音效时, 播放默认的点击音效
    public static void OnClickEnd(UIBehaviour sender)
    {
        if (!_inited || _click_played || sender == null) return;
        if (sender is Selectable)
        {
            _click_played = true;
            SoundManager.PlayUISound(SOUND_CLICK, true, false);
        }
    }

    public static void OnChange(UIBehaviour sender)
    {
        if (!_inited || sender == null) return;
        if (sender is Toggle)
            SoundManager.PlayUISound(SOUND_CHANGE, true, false);
    }
}
