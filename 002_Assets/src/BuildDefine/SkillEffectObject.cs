namespace BuildDefine
{
    // 技能配置资源 (assetbundle 中的 ScriptableObject), name 为技能名
    public class SkillEffectObject : UnityEngine.ScriptableObject
    {
        public SkillConfig obj = new SkillConfig();
    }
}
