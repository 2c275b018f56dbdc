/*
 * Builds a fire wall between two points from a prefab bundle and shows or hides it by tweening its
 * Y scale. Init starts a loading coroutine on a private Task, which Update advances each frame.
 * Once loaded, the wall is placed midway between the points, turned along the segment and sized to
 * its length. CheckPlay then runs _Play, which grows or shrinks the wall and toggles its particles
 * to match Visible. Setting Visible before the load finishes only stores the flag, and the load
 * applies it when done.
 */
using System;
using UnityEngine;

public class FireWallBehaviour : MonoBehaviour
{
	public string type;

	private Task _task;

	private GameObject _go;

	private bool _visible;

	/// <summary>
	/// Allowed once per component; a second call throws because _task is already set.
	/// </summary>
	public void Init(string type, Vector3 pos1, Vector3 pos2, string res_id)
	{
		if (_task != null)
		{
			throw new Exception();
		}
		this.type = type;
		_task = new Task(false);
		_go = null;
		_task.Start(_LoadAndInit(pos1, pos2, res_id));
	}

	private System.Collections.IEnumerator _LoadAndInit(Vector3 pos1, Vector3 pos2, string res_id)
	{
		string text = resource.PrefabBundle.GetResName(res_id);
		resource.PrefabBundle bundle = resource.BundleManager.GetBundle<resource.PrefabBundle>(text, false);
		// Polls the bundle until it has loaded, so it advances only while Update drives the Task.
		while (!bundle.IsDone)
		{
			yield return null;
		}
		GameObject go = bundle.Build() as GameObject;
		if (go == null)
		{
			yield break;
		}
		go.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(526444) + type;
		Vector3 pos = (pos1 + pos2) / 2f;
		Vector3 rot = pos2 - pos1;
		// Gives the segment's yaw in degrees in the XZ plane. For example, pos1=(0,0,0) and
		// pos2=(0,0,4) give 90, which is negated to -90 for the Y rotation.
		float angle = Mathf.Atan2(rot.z, rot.x) * 57.29578f;
		float startAngle = -angle;
		Transform tf = go.transform;
		Transform father = transform;
		// Makes the wall a sibling of this object rather than its child; world position is set
		// afterwards.
		tf.SetParent(father.parent, worldPositionStays: false);
		tf.position = pos;
		tf.eulerAngles = new Vector3(0f, startAngle, 0f);
		float scale = rot.magnitude;
		SetWallSize(tf, scale);
		_go = go;
		go.SetActive(true);
		// Applies any Visible value that was set while loading.
		CheckPlay();
	}

	private void CheckPlay()
	{
		// Skips until loading has produced the object, and also when that object has been
		// destroyed.
		if ((bool)_go)
		{
			_task.Start(_Play());
		}
	}

	private System.Collections.IEnumerator _Play()
	{
		Transform tf = _go.transform;
		if (_visible)
		{
			// Particles turn on only after the wall has fully risen; when hiding, they stop only
			// after it has shrunk.
			yield return Task.Call(TweenUtils.ScaleY(tf, 1f, 5f));
			SetParticleEnable(tf, enable: true);
		}
		else
		{
			yield return Task.Call(TweenUtils.ScaleY(tf, 0f, -5f));
			SetParticleEnable(tf, enable: false);
		}
	}

	private void Update()
	{
		_task.Update();
	}

	public bool Visible
	{
		get
		{
			return _visible;
		}
		set
		{
			if (_visible == value)
			{
				return;
			}
			_visible = value;
			// Each change starts a fresh _Play on the same Task.
			CheckPlay();
		}
	}

	/// <summary>
	/// Scale is the segment length: X spans it and Y starts at 0, so the wall stays flat until
	/// _Play raises it.
	/// </summary>
	private static void SetWallSize(object t_eft, float scale)
	{
		Transform wall = null;
		Transform fire = null;
		Transform spark = null;
		wall = ((Transform)t_eft).FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(526396));
		if (wall != null)
		{
			fire = wall.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(526418));
			if (fire != null)
			{
				spark = fire.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(526428));
			}
		}
		((Transform)t_eft).localScale = new Vector3(scale, 0f, 1f);
		Material[] materials = wall.renderer.materials;
		// Tiling and emission rates grow with length; for example, length 4 gives tiling 4, fire
		// 32 and spark 40 per second.
		materials[1].mainTextureScale = new Vector2(1f * scale, 1f);
		if (fire == null)
		{
			return;
		}
		ParticleSystem fireParticle = fire.GetComponent<ParticleSystem>();
		fireParticle.emissionRate = 8f * scale;
		if (spark == null)
		{
			return;
		}
		ParticleSystem sparkParticle = spark.GetComponent<ParticleSystem>();
		sparkParticle.emissionRate = 10f * scale;
	}

	private static void SetParticleEnable(object t_eft, bool enable)
	{
		Transform wall = null;
		Transform fire = null;
		Transform spark = null;
		wall = ((Transform)t_eft).FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(526396));
		if (wall != null)
		{
			fire = wall.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(526418));
			if (fire != null)
			{
				spark = fire.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(526428));
			}
		}
		if (fire == null)
		{
			return;
		}
		ParticleSystem fireParticle = fire.GetComponent<ParticleSystem>();
		fireParticle.enableEmission = enable;
		if (spark == null)
		{
			return;
		}
		ParticleSystem sparkParticle = spark.GetComponent<ParticleSystem>();
		sparkParticle.enableEmission = enable;
	}
}
