/// <summary>
/// 场景玩法类型 (ScenePlayInfo.type): 杀敌, 或由场景行为自定义
/// </summary>
public enum ScenePlayType
{
    KillEnemy,
    Custom,
}
