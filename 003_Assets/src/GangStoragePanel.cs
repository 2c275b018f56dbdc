/*
 * Panel derived from mygui2.MyPanel2 that overrides the base init, show and click hooks; each time
 * it is shown, its show hook routes through updateview.
 */
using System.Runtime.CompilerServices;

/// <summary>
/// 帮派仓库
/// </summary>
public class GangStoragePanel : mygui2.MyPanel2
{
    //成员
    GangStorageLogic m_storage;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        // The view refresh runs on every show rather than once in OnInit.
        updateview();
    }

    /// <summary>
    /// 文字刷新
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void updateview()
    {
    }

    /// <summary>
    /// 点击事件
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
    }
}
