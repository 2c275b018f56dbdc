/// <summary>
/// 调用 SDK 的函数名 (App.sdk.CallSDKFunc).
/// 原值不在代码里: 按其它 SDK 函数名的写法 (sdk_ 开头的小写) 取名
/// </summary>
public static class SdkProtocol
{
    public const string GET_MOBILE_VERIFY_CODE = "sdk_get_mobile_verify_code";   // 获取手机验证码
}
