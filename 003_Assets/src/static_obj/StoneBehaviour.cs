using UnityEngine;

namespace static_obj
{
    /// <summary>
    /// 可以被敲碎的石头: 每敲一次换到下一个阶段的模型并播放动画, 到最后一个阶段为止
    /// </summary>
    public class StoneBehaviour : MonoBehaviour
    {
        public GameObject[] stages;
        int _cur;

        public void Reset()
        {
            _cur = 0;
            ShowStage();
        }

        public bool IsEnd
        {
            get { return stages == null || _cur >= stages.Length - 1; }
        }

        public bool NextIsLast()
        {
            return stages == null || _cur + 1 >= stages.Length - 1;
        }

        public void Next()
        {
            if (IsEnd)
                return;
            _cur++;
            ShowStage();
            var anim = stages[_cur].GetComponentInChildren<Animation>();
            if (anim != null)
                anim.Play();
        }

        public bool IsPlaying
        {
            get
            {
                if (stages == null || _cur >= stages.Length)
                    return false;
                var anim = stages[_cur].GetComponentInChildren<Animation>();
                return anim != null && anim.isPlaying;
            }
        }

        void ShowStage()
        {
            if (stages == null)
                return;
            for (int i = 0; i < stages.Length; i++)
            {
                if (stages[i] != null)
                    stages[i].SetActive(i == _cur);
            }
        }
    }
}
