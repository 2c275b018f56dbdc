namespace BuildDefine
{
    // 技能的一帧: 时间, 是否播放受击, 受击表现, 攻击方/受击方特效
    [System.Serializable]
    public class SkillFrameInfo
    {
        public float time;
        public bool showHitAnim;
        public WoundType WoundType;
        public string attackerEffect;
        public string hitEffect;
    }
}
