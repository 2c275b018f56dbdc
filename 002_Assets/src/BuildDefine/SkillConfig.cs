namespace BuildDefine
{
    // 一个技能的配置: 总时长与技能段
    [System.Serializable]
    public class SkillConfig
    {
        public float time;
        public int sound_id;    // 技能音效
        public int talk_id;     // 大招读条音效
        public SkillPhrase skill_phrase = new SkillPhrase();
    }
}
