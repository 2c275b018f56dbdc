using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// 怪物巡逻/攻击和NPC行为的任务对象: 各自跑对应的协程
public partial class ObjBehaviour : MonoBehaviour
{
    abstract class SceneObjTask : IEnumerator
    {
        public ObjBehaviour self;
        IEnumerator _run;

        protected abstract IEnumerator Run();

        public object Current { get { return _run == null ? null : _run.Current; } }

        public bool MoveNext()
        {
            if (_run == null)
                _run = Run();
            return _run.MoveNext();
        }

        public void Reset()
        {
            _run = null;
        }
    }

    // 等主角出现并活着
    class _MonsterPatrol_WaitMainWakeUpTask : SceneObjTask
    {
        protected override IEnumerator Run()
        {
            while (true)
            {
                ObjBehaviour main_role = PluginMM.mainRole.GetMainRole();
                if (main_role != null && !main_role.IsDead)
                    yield break;
                yield return 500;
            }
        }
    }

    class _MonsterPatrol_RangeTask : SceneObjTask
    {
        public float x, y, radius;
        protected override IEnumerator Run() { return self._MonsterPatrol_Ping(x, y, radius); }
    }

    class _MonsterPatrol_LocalTask : SceneObjTask
    {
        protected override IEnumerator Run() { return self._MonsterPatrol_Guard(); }
    }

    class _MonsterAttackTask : SceneObjTask
    {
        public ObjBehaviour target;
        public bool attack_once;
        protected override IEnumerator Run() { return self._MonsterPatrol(target, attack_once); }
    }

    class _TalkWithMeTask : SceneObjTask
    {
        public ObjBehaviour target;
        protected override IEnumerator Run() { return self._NpcTalk(target); }
    }

    class _NpcPatrolTask : SceneObjTask
    {
        public List<float> path;
        protected override IEnumerator Run() { return self._NpcPatrol_Random(path); }
    }

    class _NpcPatrol_PosTask : SceneObjTask
    {
        public float x, y;
        protected override IEnumerator Run() { return self._MoveToPosNear(x, y); }
    }

    // NPC站着不动, 直到下一个命令
    class _NpcIdleTask : SceneObjTask
    {
        protected override IEnumerator Run()
        {
            while (true)
                yield return 1000;
        }
    }

    class _TalkTip_Task : SceneObjTask
    {
        public NpcTalkTipsHandler tips_handler;
        public entity.NpcBase npc_base;
        protected override IEnumerator Run() { return self._NpcTalkTips(tips_handler, npc_base); }
    }
}
