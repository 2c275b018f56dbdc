/// <summary>
/// 场景数据的常量: 额外可行走区域的类型 (位掩码, SceneControl.AddExtraPassable)
/// </summary>
public class SceneData
{
    public class ExtraPassable
    {
        public enum Type
        {
            Ground = 1,     // 地面
        }
    }
}
