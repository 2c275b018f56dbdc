/*
 * Unity component holding an animation name, a skinned mesh renderer and an AnimatBundle.
 */
using UnityEngine;

namespace resource
{
    public class AnimatBehaviour : MonoBehaviour
    {
        public string res_name;     //动画名
        public SkinnedMeshRenderer smr;
        public AnimatBundle bundle;
    }
}
