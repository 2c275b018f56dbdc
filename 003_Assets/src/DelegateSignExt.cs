/// <summary>
/// 请求回调的签名号: 每登记一次取一个新号 (EventDispatch 用它记下排队中的请求)
/// </summary>
public static class DelegateSignExt
{
    static uint _last_sign;

    public static uint RegisterSign(this System.Delegate evt, System.Delegate handler)
    {
        return ++_last_sign;
    }
}
