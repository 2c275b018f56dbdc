// 对象特效的资源名
public static class ObjRes
{
    public const string SkillProTEffect = "SkillProTEffect"; // 保护特效, 带配置序号 {0}
    public const string SkillSelectTagEffect = "SkillSelectTagEffect";
}
