// Function-open ids LimitTaskBarLogic checks. Value not fixed by the code: distinct from the literal ids in use.
public enum FuncOpenType
{
    HUODE_YUANBAO = 1000,   // 获得元宝
}
