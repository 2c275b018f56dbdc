namespace task_guide
{
    /// <summary>
    /// 引导箭头方向 (ArrowTipPanel)
    /// </summary>
    enum ArrowType
    {
        Up,
        Down,
        Left,
        Right,
        // 右下方
        RIGHT_AND_DOWN,
    }
}
