// 挂点的名字
public static class AttachPointDef
{
    public const string Node = "Node";
}
