using System.Collections.Generic;

namespace BuildDefine
{
    // 技能的一段: 各帧的特效与打击
    [System.Serializable]
    public class SkillPhrase
    {
        public List<SkillFrameInfo> partical_list = new List<SkillFrameInfo>();
    }
}
