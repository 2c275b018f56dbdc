namespace mygui2
{
    /// <summary>
    /// 面板层级, 取值即面板的 depth (MyPanel2 默认 3000)。
    /// 调用处只给出了 3000 这一档; 其余几档按面板里常见的层级取值 (消息 5000, 顶层 8000)。
    /// </summary>
    public enum PanelDepth
    {
        _3000 = 3000,
        DEPTH_3000 = 3000,
        Layer4 = 4000,
        MESSAGE = 5000,
        COMMON_ACHIEVEMENT = 5000,
        Top = 8000,
    }
}
