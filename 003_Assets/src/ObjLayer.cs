/// <summary>
/// 物体所在的 Unity 层 (相机按层显示/隐藏).
/// 0/1/4 是 Unity 自带层; 游戏自定义层的编号不在代码里, 按 GMT 面板列出的次序从 8 起排
/// </summary>
public enum ObjLayer
{
    Default = 0,
    TransparentFX = 1,
    Water = 4,
    Scene = 8,
    Building = 9,
    Tree = 10,
    Monster = 11,
    Terrain = 12,
    Grass = 13,
    Npc = 14,
    Role = 15,
    Pet = 16,
    Item = 17,
    Drop = 18,
    Effect = 19,
    Shadow = 20,
    SHADOW = Shadow,
    EX_EFFECT = 21,         // 额外特效
    ONE_SCENE_THING = 22,   // 场景物件一
    TWO_SCENE_THING = 23,   // 场景物件二
    SCENE_EFFECT = 24,      // 场景特效
}
