using UnityEngine;

// 点地移动时的特效: 走向的目标点和到达
public class MoveEffectUI
{
    public void PlayWalkEffect(Vector3 pos)
    {
        BaseApp.simpleEffect.AddEffect("WalkEffect", pos, 0f, 1f);
    }

    public void PlayArriveEffect(Vector3 pos)
    {
        BaseApp.simpleEffect.AddEffect("ArriveEffect", pos, 0f, 1f);
    }
}
