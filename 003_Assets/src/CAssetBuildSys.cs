using System.Collections.Generic;

/// <summary>
/// 打包时收集依赖资源 ([PreBuildStage("collect")] 的方法调用): 记下要一起打包的资源
/// </summary>
public static class CAssetBuildSys
{
    public static readonly HashSet<int> audios = new HashSet<int>();

    public static void AddAudio(int id)
    {
        audios.Add(id);
    }
}
