/*
 * Plays a timed dissolve on the GameObject. Play builds a private copy of a shared dissolve
 * material and hands it to the base class, and Update then moves that copy's _Cutoff from 1 down
 * to -0.3 over the given duration. The base class owns the copy and destroys it on the next Clear,
 * whether that comes from disabling or from another Play.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

internal class DissolveEffect : MaterialEffectBase {
	private static Color LINE_COLOR1 = new Color(1f, 0, 0, 0.5f);
	private static Color LINE_COLOR2 = new Color(0f, 0, 0, 0.5f);
	private static easing.EaseFunc EASE_FUNC = null;
	static Material s_mat;
	private Material _mat;
	private bool _is_playing;
	private float _time_start;
	private float _duration;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnStop() {
		_is_playing = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void Update() {
		float rate;
		if (!_is_playing) {
			return;
		} else {
		}
		if (_mat == null) {
			return;
		} else {
		}
		// The rate runs from 0 at _time_start to 1 after _duration, eased by EASE_FUNC.
		rate = TweenUtils.GetRate(_time_start, false, _duration, EASE_FUNC);
		SetRate(rate);
		// Playback stops once the rate reaches 1, leaving the cutoff at -0.3.
		if (rate >= 1f) {
			_is_playing = false;
		} else {
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void SetRate(float rate) {
		// The rate is inverted so the cutoff falls as time passes: rate 0 gives 1, rate 0.5 gives
		// 0.35, and rate 1 gives -0.3.
		float value = Mathf.Lerp(-0.3f, 1f, 1f - rate);
		_mat.SetFloat("_Cutoff", value);
	}
	#region API
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Play(float duration) {
		// Clear destroys the copy left by any earlier Play, because that copy was registered with
		// need_destroy.
		Clear();
		_mat = CreateMaterial();
		_mat.SetTexture("_MainTex", GetDefaultTexture());
		SetMaterials(0, new Material[] { _mat }, true, true);
		SetRate(0f);
		_is_playing = true;
		_time_start = Time.time;
		_duration = duration;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static Material CreateMaterial() {
		Shader s;
		Texture2D noise;
		Material tmp;

		if (s_mat == null) {
			s = resource.ShaderManager.Find("Sprites/Alpha(UI)", true);
			noise = Resources.Load("textures/noise1", typeof(Texture2D)) as Texture2D;
			s_mat = new Material(s);
			s_mat.hideFlags = HideFlags.DontSaveInEditor;
			s_mat.SetFloat("_LineWidth", 0.1f);
			s_mat.SetColor("_LineColor1", LINE_COLOR1);
			s_mat.SetFloat("_LinePow", 0.2f);
			s_mat.SetColor("_LineColor2", LINE_COLOR2);
			s_mat.SetTexture("_NoiseTex", noise);
		} else {
		}
		// Each call returns a fresh copy, so the shared template is never registered or destroyed.
		tmp = new Material(s_mat);
		tmp.hideFlags = HideFlags.DontSaveInEditor;
		return tmp;
	}
	#endregion
}
