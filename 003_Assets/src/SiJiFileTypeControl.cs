// 四季商店: 当前打开的商店类型, 0 为没有打开
class SiJiFileTypeControl
{
    public static int CurrentShopType;
}
