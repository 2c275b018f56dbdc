// 对象特效资源的配置序号
public static class RecoverResource
{
    public static string GetObjConfig(int index)
    {
        return index.ToString();
    }
}
