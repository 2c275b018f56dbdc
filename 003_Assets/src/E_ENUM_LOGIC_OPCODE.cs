// 协程 yield 的逻辑帧标记 (Task 把枚举当作等一帧)
public enum E_ENUM_LOGIC_OPCODE
{
    OP_LOGIC_END_FIXUPDATE,
    OP_LOGIC_END_APPFIXUPDATE,
}
