namespace easing
{
    /// <summary>
    /// 缓动曲线, 一项对应 easing 里的一个类 (推币机推板的参数里选用)
    /// </summary>
    public enum EaseType
    {
        Linear,
        Quad,
        Circ,
        Quart,
        Quint,
        Sine,
        Strong,
    }
}
