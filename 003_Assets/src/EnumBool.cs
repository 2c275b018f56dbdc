// 配置表里的布尔值
public enum EnumBool
{
    False = 0,
    True = 1,
}
