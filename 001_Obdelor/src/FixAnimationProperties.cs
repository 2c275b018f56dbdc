/*
 * Sends OnDidApplyAnimationProperties every LateUpdate, but Start disables the component when the
 * object has neither an Animation nor an Animator.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FixAnimationProperties : MonoBehaviour
{
    void Start()
    {
        bool has_ani = GetComponent<Animation>() != null || GetComponent<Animator>() != null;

        if (!has_ani)
            enabled = false;
    }

    void LateUpdate()
    {
        SendMessage("OnDidApplyAnimationProperties", SendMessageOptions.DontRequireReceiver);
    }
}
