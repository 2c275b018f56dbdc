using System.Collections.Generic;

namespace BuildDefine
{
    // 技能的一段: 各帧的特效与打击
    [System.Serializable]
    public class SkillPhrase
    {
        public List<SkillFrameInfo> partical_list = new List<SkillFrameInfo>();
        public string attacker_anim;                          // 攻击者播放的动作名
        public UnityEngine.AnimationCurve selfShuipingCurve;  // 攻击者水平位移曲线
        public UnityEngine.AnimationCurve enemyShuipingCurve; // 受击者水平位移曲线
        public UnityEngine.AnimationCurve enemyCuizhiCurve;   // 受击者垂直位移曲线
    }
}
