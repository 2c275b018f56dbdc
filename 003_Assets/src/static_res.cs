/// <summary>
/// 场景物件 (static_obj) 用到的资源名和子节点名.
/// 原值不在代码里: 取与常量同名的串
/// </summary>
public static class static_res
{
  public const string apple_name = "apple";           // 苹果树下的苹果节点
  public const string effect_name = "effect";         // 苹果树上产生苹果的特效节点
  public const string plant_eft_name = "plant_eft";   // 种子上显示花苞特效的节点 (也是特效附件的 id)
  public const string plant_eft = "plant_eft";        // 花苞特效的资源 id
}
