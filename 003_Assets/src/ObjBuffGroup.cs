// 对象身上 buff 的综合状态
public class ObjBuffGroup
{
    public bool IsFrozen; // 冰冻中
}
