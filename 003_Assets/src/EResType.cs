/// <summary>
/// 外观资源的种类（图鉴 TujianBase.sort_id：1 翅膀，3 武器，4 衣服，7 宗籍）
/// </summary>
public enum EResType
{
    Horse = 2,  // 坐骑 // value not fixed by the code
    Skin = 5,   // 坐骑皮肤 // value not fixed by the code
}
