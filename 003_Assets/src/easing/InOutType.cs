namespace easing
{
    /// <summary>
    /// 缓动方向: easeIn / easeOut / easeInOut
    /// </summary>
    public enum InOutType
    {
        In,
        Out,
        InOut,
    }
}
