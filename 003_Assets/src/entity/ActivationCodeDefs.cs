namespace entity
{
    //激活码宏定义
    public class ActivationCodeDefs
    {
        //中心回调方法名
        public const string ACTIVATION_CODE_CENTER_CALLBACK_FUNC = "callBackUseActivationCode";
        //TOKEN解码KEY
        public const string TOKEN_DECODE_KEY = "TOKEN_DECODE_KEY_PLACEHOLDER";

        //激活码类型id:普通
        public const int ACTIVATION_CODE_SORT_ID_NORMAL = 1;
        //激活码类型id:无前缀
        public const int ACTIVATION_CODE_SORT_ID_NO_PREFIX = 2;
    }
}
