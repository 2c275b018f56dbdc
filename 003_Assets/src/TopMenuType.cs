/// <summary>
/// 主界面顶部菜单项 (MenuBar_Top), 值即菜单序号 (GetIndex 返回 (int)type)
/// </summary>
public enum TopMenuType
{
    None = -1,
    Goddess,
    ShouChong,
    ChongZhi,
    HuoDong,
    Sign,
    Vit,
    Opeactivity,
    Fuli,
    HonorShop,
}
