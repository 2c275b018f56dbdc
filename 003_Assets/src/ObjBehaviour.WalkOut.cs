using UnityEngine;
using System.Collections;

public partial class ObjBehaviour : MonoBehaviour {

    #region walkout

	protected IEnumerator _WalkOut(UnityEngine.Transform t2, IObjWalkOutCallback callback)
	{
        float anim_len = GetCustomAnimLength(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(427206));
        // The deadline is fixed before the walk starts, so walking time counts toward the
        // animation length and the loop below only waits out what remains; for example, a 4 s
        // animation after a 3 s walk leaves 1 s.
        float t = Time.time + anim_len;
        PlayCustom(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(427206), obj.ObjAnimPlayMode.Play, WrapMode.ClampForever);

        // occupy
        yield return Task.Call(_Walk(t2));

        while (Time.time < t)
        {
            yield return null;
        }

        // This is cleared here so that a continue request made during the opening sequence doesn't
        // cut short the first pause of the reaction loop.
        _has_continue_walk_out = false;
        PlayCustom(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(434490), obj.ObjAnimPlayMode.Play, WrapMode.Once);

        if (callback != null)
        {
            Task.SetLeave(callback.OnLeave);
            callback.OnPlayEffect();
        }

        // react
        yield return Task.Call(_WaitAction2());

        // The reaction animation and effect repeat until _has_stop_walk_out is set; each pause
        // lasts a random 3 to 5 s, ends early once _has_continue_walk_out is set, and that flag is
        // reset after the replay.
        while (!_has_stop_walk_out)
        {
            float t3 = Time.time + Random.Range(3f, 5f);
            while (Time.time < t3)
            {
                if (_has_continue_walk_out)
                {
                    break;
                }
                yield return null;
            }

            PlayCustom(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(434490), obj.ObjAnimPlayMode.CrossFade, WrapMode.Once);
            _has_continue_walk_out = false;

            if (callback != null)
            {
                callback.OnPlayEffect();
            }

            yield return Task.Call(_WaitAction2());
        }
	}

    protected IEnumerator _WaitAction()
    {
        // The 6 s window starts before the yield below, so the animation wait is counted inside
        // it.
        float t = Time.time + 6f;
        float anim_len = GetCustomAnimLength(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(434490));

        // Yields the reaction animation's length as whole milliseconds; for example, 1.25 s gives
        // 1250.
        yield return (int)(anim_len * 1000f);

        while (Time.time < t)
        {
            if (_has_stop_walk_out)
            {
                break;
            }
            yield return null;
        }
    }

    protected IEnumerator _WalkTo(UnityEngine.Transform t2)
    {
        PlayCustom(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(434512), obj.ObjAnimPlayMode.CrossFade, WrapMode.Once);

        yield return Task.Call(_Walk(t2));
    }

	private IEnumerator _Walk(UnityEngine.Transform t2)
	{
        Transform tr = transform;
        Vector3 from_pos = tr.position;
        Quaternion from_rot = tr.rotation;
        Vector3 to_pos = t2.position;
        Quaternion to_rot = t2.rotation;

        float dis = (from_pos - to_pos).magnitude;
        float speed = 2f;
        // The speed is fixed at 2 units per second, so a 6-unit distance takes 3 s, and at 1.5 s k
        // is 0.5.
        float duration = dis / speed;
        float start_time = Time.time;

		while(true)
		{
            float elapsed = Time.time - start_time;
            float k = Mathf.Clamp01(elapsed / duration);

            Vector3 pos = Vector3.Lerp(from_pos, to_pos, k);
            Quaternion rot = Quaternion.Lerp(from_rot, to_rot, k);

            // Only x and z are passed on, so the target's height is not applied here.
            PlaySetPos(pos.x, pos.z);
            tr.rotation = rot;

            // The check comes after the pose is set, so the last frame lands exactly on the
            // target.
            if (k >= 1f)
            {
                break;
            }
            yield return null;
		}
	}

    protected IEnumerator _StopAnim()
    {
        StopCustom();
        yield break;
    }

    protected IEnumerator _SetDirection(float deg)
    {
        yield return Task.Call(_SetDirectionAnim(deg, 360f));
    }

    #endregion
}
