
/// <summary>
/// SceneControl 用到的名字: 资源占用统计的分类 (ResUseMap) 与场景灯光的名字 (同 CustomRoom 的 "ENV.LIGHT")
/// </summary>
static class SceneControlRes
{
    public const string Text1 = "SceneControl.preload_scene_pack";
    public const string Text2 = "SceneControl.load_pack";
    public const string Text3 = "ENV.LIGHT";
}
