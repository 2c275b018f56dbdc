// 翅膀物品的类型
public enum EnumWingItemType
{
    Sky = 1, // value not fixed by the code
}
