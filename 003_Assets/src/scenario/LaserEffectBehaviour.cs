/*
 * Loads a laser prefab under this object, then drives its two-point LineRenderer's alpha. Show and
 * Hide record the endpoints and visibility, then call CheckPlay, which starts either a looping
 * play routine or a fade-out on the single Task. Update must tick that Task each frame. While
 * playing, each frame raises LaserUpdateEvent so listeners can read GetLaserInfo.
 */
using System.Collections;
using resource;
using UnityEngine;

namespace scenario
{
	public class LaserEffectBehaviour : MonoBehaviour
	{
		public static event Action<LaserEffectBehaviour> LaserUpdateEvent;

		public bool GetLaserInfo(out float rate, out Vector3 pos1, out Vector3 pos2)
		{
			rate = _rate;
			pos1 = _pos1;
			pos2 = _pos2;
			return _visible;
		}

		public void Init()
		{
			_task = new Task(false);
			_task.Start(_LoadAndInit());
		}

		private IEnumerator _LoadAndInit()
		{
			var res_name = PrefabBundle.GetResName("LASER_EFFECT");
			var bundle = BundleManager.GetBundle<PrefabBundle>(res_name, false);
			while (!bundle.IsDone)
			{
				yield return null;
			}

			var go = bundle.Build() as GameObject;
			if (go == null)
			{
				yield break;
			}

			go.transform.SetParent(transform, false);
			go.SetActive(true);
			_go = go;
			_rate = 0;
			SetLaserRate(_go, _rate);
			CheckPlay();
		}

		public void Show(int id, Vector3 pos1, Vector3 pos2)
		{
			_id = id;
			_pos1 = pos1;
			_pos2 = pos2;
			_visible = true;
			CheckPlay();
		}

		public void Hide()
		{
			_visible = false;
			CheckPlay();
		}

		private void CheckPlay()
		{
			// Until loading finishes there is no effect object. Show and Hide then only store
			// state, and the load's own CheckPlay call applies it.
			if (!_go)
			{
				return;
			}

			if (_visible)
			{
				_task.Start(_Play());
			}
			else
			{
				_task.Start(_Hide());
			}
		}

		private IEnumerator _Play()
		{
			var line_renderer = _go.GetComponent<LineRenderer>();
			line_renderer.SetVertexCount(2);
			line_renderer.SetPosition(0, _pos1);
			line_renderer.SetPosition(1, _pos2);
			double game_time = TimeUtils.GetGameTimeMs();
			// Whole game time in seconds, wrapped to an hour, keeps the cycle phase tied to the
			// game clock. For example, 7,203,000 ms gives 3 s.
			var start_time = (float) (game_time / 1000 % 3600);
			var time_add = start_time - Time.time;
			var was_on = false;
			var center_pos = (_pos1 + _pos2) / 2;
			while (true)
			{
				_rate = CalculateRate(time_add);
				SetLaserRate(_go, _rate);
				var handler = LaserUpdateEvent;
				if (handler != null)
				{
					handler(this);
				}

				// The sound plays only on an off-to-on change, not every lit frame.
				var is_on = _rate > 0;
				if (is_on != was_on)
				{
					was_on = is_on;
					if (is_on)
					{
						SoundManager.PlaySound(_id, center_pos, 50050, false);
					}
				}

				yield return null;
			}
		}

		private IEnumerator _Hide()
		{
			while (true)
			{
				// Fades at 2 per second, so full alpha reaches 0 in 0.5 s. The routine then ends
				// with the renderer disabled.
				_rate -= Time.deltaTime * 2;
				if (_rate < 0)
				{
					_rate = 0;
				}

				SetLaserRate(_go, _rate);
				if (_rate == 0)
				{
					yield break;
				}

				yield return null;
			}
		}

		private void Update()
		{
			_task.Update();
		}
		
		private Task _task;
		private GameObject _go;
		private float _rate;
		private int _id;
		private Vector3 _pos1;
		private Vector3 _pos2;
		
		public bool used;
		private bool _visible;

		private static void SetLaserRate(object go, float rate)
		{
			var lr = ((GameObject) go).GetComponent<LineRenderer>();
			lr.enabled = rate > 0;
			var rgba = new Color(1, 1, 1, rate);
			lr.SetColors(rgba, rgba);
		}

		private static float CalculateRate(float time_add)
		{
			float alpha;
			var cycle = 8f;
			var time = Time.time + time_add;
			var wait_time = time % cycle;
			var base_time = 0.5f;
			// Over an 8 s cycle, alpha ramps up in 0.5 s and holds, since Lerp clamps, and from 4
			// s ramps down. At 4.25 s, 0.25/0.5 gives 0.5.
			if (wait_time < 4)
			{
				alpha = Mathf.Lerp(0, 1, wait_time / base_time);
			}
			else
			{
				var turn_off_time = 4f;
				wait_time -= turn_off_time;
				alpha = Mathf.Lerp(1, 0, wait_time / base_time);
			}
			return alpha;
		}
	}
}
