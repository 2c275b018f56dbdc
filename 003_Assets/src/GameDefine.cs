
/// <summary>
/// 副本用到的名字: 伤害统计的分类 (TollgateHarmPanel 的键), 场景里检查点物体名的前缀, 关卡主界面的名字
/// </summary>
public static class GameDefine
{
    public const string HARM_MY = "harm_my";
    public const string HARM_MY_PET = "harm_my_pet";
    public const string HARM_FIGHTING_PET = "harm_fighting_pet";
    public const string HARM_ASSIST_PET = "harm_assist_pet";

    public const string CHECK_POINT_NAME = "checkpoint_";
    public const string tollgate_name = "tollgate";
}
