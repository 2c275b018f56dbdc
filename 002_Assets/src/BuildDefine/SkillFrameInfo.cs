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
        public bool isDirect;                       // 攻击特效是否直线飞向目标
        public float attackerEffectSpeed;           // 攻击特效飞行速度(0: 不飞行)
        public float attackerEffectDestroyDistance; // 攻击特效飞到多近时销毁
        public UnityEngine.Vector3 attackerPostion; // 攻击特效的偏移
        public string attacker_bone_name;           // 攻击特效挂的骨骼
        public bool isAttachToRole;                 // 攻击特效是否挂在角色身上
        public bool hitIsAttachToRole;              // 受击特效是否挂在角色身上
        public float slow_speed;                    // 顿帧时的动作速度
        public float revert_time;                   // 顿帧恢复时间(秒)
        public bool cameraShock;                    // 是否震屏
    }
}
