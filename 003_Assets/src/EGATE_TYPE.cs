// 关卡类型 (gate_type: 1 普通; the others are not fixed by the code)
public enum EGATE_TYPE
{
    EGT_EMENG = 3,  // 恶梦 value not fixed by the code
}
