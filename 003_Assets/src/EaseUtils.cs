using easing;

/// <summary>
/// 按曲线和方向取 easing 里的缓动函数
/// </summary>
public static class EaseUtils
{
    public static EaseFunc GetEaseFunc(EaseType ease_type, InOutType inout_type)
    {
        switch (ease_type)
        {
            case EaseType.Quad: return Pick(inout_type, Quad.easeIn, Quad.easeOut, Quad.easeInOut);
            case EaseType.Circ: return Pick(inout_type, Circ.easeIn, Circ.easeOut, Circ.easeInOut);
            case EaseType.Quart: return Pick(inout_type, Quart.easeIn, Quart.easeOut, Quart.easeInOut);
            case EaseType.Quint: return Pick(inout_type, Quint.easeIn, Quint.easeOut, Quint.easeInOut);
            case EaseType.Sine: return Pick(inout_type, Sine.easeIn, Sine.easeOut, Sine.easeInOut);
            case EaseType.Strong: return Pick(inout_type, Strong.easeIn, Strong.easeOut, Strong.easeInOut);
            default: return Pick(inout_type, Linear.easeIn, Linear.easeOut, Linear.easeInOut);
        }
    }

    static EaseFunc Pick(InOutType inout_type, EaseFunc ease_in, EaseFunc ease_out, EaseFunc ease_inout)
    {
        if (inout_type == InOutType.In) return ease_in;
        if (inout_type == InOutType.Out) return ease_out;
        return ease_inout;
    }
}
