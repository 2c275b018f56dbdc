// 对象命令的名字
public static class ObjCommmand
{
    public const string CommandIdle = "CommandIdle";
}
