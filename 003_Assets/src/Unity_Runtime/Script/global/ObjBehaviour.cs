/*
 * Handles the visual side of a scene object: the shadow attachment, bone and body-renderer lookups
 * through _appear, the hit flash and fade-out colour effects, the target line, head-info
 * visibility and static helpers that turn star levels or resource ids into effect numbers. Most
 * instance methods return early, or return null, while _appear is null. The flash and fade
 * routines both find the body through GetBodyRenderer and drive its colour with coroutines, and
 * the flash runs on the task kept in _flash_effect_task. The DEBUG region calls the same effect
 * components directly.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using scenario;
using UnityEngine;

public partial class ObjBehaviour : MonoBehaviour {

	[MethodImpl (MethodImplOptions.NoInlining)]
	void ShowShadow (bool bShow)
	{
		// Does nothing without an attachment holder or when the object data says it has no shadow,
		// so the Add/Remove below only ever runs for shadowed objects.
		if (_attachment == null) {
			return;
		}

		if (!ObjUtils.HasShadow (_data)) {
			return;
		}

		if (bShow) {
			// The shadow sits 0.1 units above the node so it does not clip into the ground, and it
			// is sized by GetShadowScale.
			_attachment.Add (AttachPointDef.Node, string.Format ("{0}", ModelPath.EffectShadowPath ()), new Vector3 (0, 0.1f, 0), GetShadowScale (), 0, false);
		} else {
			_attachment.Remove (AttachPointDef.Node);
		}
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	float GetShadowScale ()
	{
		// Body sizes under 1 are raised to 1, so a body of 0.5 gets a 1x shadow while 2.5 keeps
		// 2.5.
		if (ori_body_size >= 1) {
			return ori_body_size;
		}
		return 1f;
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	Transform GetBone (string bone_name)
	{
		if (_appear == null) {
			return null;
		}
		return _appear.GetBone (bone_name);
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	Transform GetHorseBone (string bone_name)
	{
		if (_appear == null) {
			return null;
		}
		return _appear.GetHorseBone (bone_name);
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	public Renderer GetBodyRenderer ()
	{
		if (_appear == null) {
			return null;
		}
		GameObject go = _appear.GetPartAppear (ObjDefine.PART_BODY);
		if (!go) {
			return null;
		}
		return go.GetComponentInChildren<Renderer> ();
	}

	/// <summary>
	/// 获取Body资源对应ArtConfig
	/// </summary>
	[MethodImpl (MethodImplOptions.NoInlining)]
	public ArtConfig GetBodyArtConfig ()
	{
		if (_appear == null) {
			return null;
		}
		return DBUtils.GetArtConfig (_appear.GetPartResId (ObjDefine.PART_BODY));
	}

	// 获取body所有的Renderer对象
	// 以后变更模型结构后，可能会遗漏renderer
	[MethodImpl (MethodImplOptions.NoInlining)]
	public List<Renderer> GetTempRenderers (string prop_name)
	{
		// Reuses one static list for every call, so the returned list is the same object each time
		// and is refilled by the next call; callers must use it before calling again.
		List<Renderer> renderers = s_tmp_renderers;
		gameObject.GetComponentsInChildren (false, renderers);

		// 过滤带指定Prop的doth
		for (int i = 0; i < renderers.Count; i++) {
			Renderer renderer = renderers [i];
			if (renderer == null
			    || renderer.sharedMaterial == null
			    || !renderer.sharedMaterial.HasProperty (prop_name)) {
				renderers.RemoveAt (i);
				// Steps the index back after a removal so the element that slid into slot i is
				// still checked.
				--i;
			}
		}
		return renderers;
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	public void SetFirePath (float time)
	{
		// Stores an absolute end time: a 3 second path requested at Time.time 10 ends at 13.
		_fire_path_end_time = Time.time + time;
		PluginMM.fire_path.SetTarget (transform);
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	public void SetDrugPath (float time)
	{
		_drug_path_end_time = Time.time + time;
		PluginMM.drug_path.SetTarget (transform);
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	void ShowFlashEffect ()
	{
		if (_appear == null) {
			return;
		}

		if (_flash_effect_task == null) {
			// The task is created on the first call, before the throttle check, so StopFlashEffect
			// has something to stop from then on.
			_flash_effect_task = AddTask (false);
		}

		// Throttles flashes to at most one every 0.1 seconds; calls inside that window are
		// dropped.
		if (Time.time < _flash_next_time) {
			return;
		}
		_flash_next_time = Time.time + 0.1f;

		ArtConfig body_artconfig = GetBodyArtConfig ();
		if (body_artconfig == null) {
			return;
		}
		float hit_rate = body_artconfig.hit_rate;
		// A missing or non-positive hit_rate falls back to 10, used as every RGB channel of the
		// hit colour.
		if (hit_rate <= 0) {
			hit_rate = 10f;
		}

		Log.LogGameState ("ShowFlashEffect, id={0}, hit_rate={1}", _data.aoi_id, hit_rate);

		Color color = new Color (hit_rate, hit_rate, hit_rate, 1);
		Color color_end = Color.black;

		// Role appearances flash through _FlashShow/_FlashHide, and other appearances use a 0.2
		// second MaterialColorEffect on the body renderer.
		if (_appear is obj.RoleAppear) {
			_flash_effect_task.Start (_ShowFlashEffect (color, color_end));
			return;
		}

		Renderer body_renderer = GetBodyRenderer ();
		if (body_renderer == null) {
			return;
		}

		MaterialColorEffect effect = GameObjectUtils.GetOrCreateComponent<MaterialColorEffect> (body_renderer.gameObject);
		_flash_effect_task.Start (effect.ChangeColor (color, color_end, 0.2f, MaterialColorEffect.CAT_COLOR, true));
	}

	// 闪烁效果
	[MethodImpl (MethodImplOptions.NoInlining)]
	IEnumerator _ShowFlashEffect (Color color_hit, Color color_end)
	{
		float time = 0.1f;
		yield return MaterialEffectUtils.r_ShowTempEffectV2 (_FlashShow, color_hit, _FlashHide, color_end, time);
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	void StopFlashEffect ()
	{
		if (_flash_effect_task == null) {
			return;
		}
		_flash_effect_task.Stop ();
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	public IEnumerator _FadeOut (float wait, float duration)
	{
		yield return MaterialEffectUtils.r_ShowTempEffectV2 (_FadeOutNow, wait, duration);
	}

#region DEBUG

	[MethodImpl (MethodImplOptions.NoInlining)]
	public void Debug_AddXShield (Color c)
	{
		Renderer renderer = GetBodyRenderer ();
		XShieldEffect effect = GameObjectUtils.GetOrCreateComponent<XShieldEffect> (renderer.gameObject);
		effect.Show (c);
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	public void Debug_FadeOut ()
	{
		Task.Run (_FadeOut (0, 5));
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	public void Debug_SetMonsterEffect (int eft_id)
	{
		Renderer renderer = GetBodyRenderer ();
		MonsterEffect effect = GameObjectUtils.GetOrCreateComponent<MonsterEffect> (renderer.gameObject);
		effect.SetEffect (eft_id);
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	public void Debug_Dissolve ()
	{
		Renderer renderer = GetBodyRenderer ();

		DissolveEffect effect = GameObjectUtils.GetOrCreateComponent<DissolveEffect> (renderer.gameObject);
		effect.Play (1.5f);
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	public void Debug_PlayHit ()
	{
		ShowFlashEffect ();
	}

#endregion

#region DrawLine

	// 绘制target线条
	[MethodImpl (MethodImplOptions.NoInlining)]
	public void InitDrawLineToTarget ()
	{
		// Adds at most one DrawLineBehaviour per object; later calls keep the existing one.
		if (_draw_line_to_target != null) {
			return;
		}

		_draw_line_to_target = gameObject.AddComponent<DrawLineBehaviour> ();
		_draw_line_to_target.Init (this);
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	void ClearDrawLineToTarget ()
	{
		if (_draw_line_to_target == null) {
			return;
		}

		Destroy (_draw_line_to_target);
		// Clearing the field lets InitDrawLineToTarget add a fresh component later.
		_draw_line_to_target = null;
	}
#endregion

	[MethodImpl (MethodImplOptions.NoInlining)]
	public static int GetPetStarPartical (int star, int res_id)
	{
		int start_number = 0;
		int base_number = 3408077;
		// Each 20 stars is one level, starting at 20: star 45 gives 45/20-1 = 1. Stars under 20
		// give -1 and return 0; 220 and above give more than 9 and log an error.
		int star_level = star / 20 - 1;
		if (star_level > 9) {
			Log.LogError ("GetPetStarPartical, star level out of range");
			return start_number;
		}
		if (star_level < 0) {
			return 0;
		}
		start_number = base_number + star_level;
		// Only at the top level, and only for this one res_id, the level-based number is replaced
		// by a fixed one.
		if (star_level == 9 && res_id == 501006) {
			// 神兽昊天
			start_number = 3408087;
		}
		// With star 45 and the default base this returns (3408077+1)*10 = 34080780.
		return start_number * 10;
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	public static int GetRoleBodyPartical (int expire, int res_id)
	{
		int base_number;
		// expire is in seconds and is compared with server time converted from milliseconds; once
		// it has passed, 0 is returned.
		if (expire < TimeUtils.GetServerTimeMs () / 1000) {
			base_number = 0;
		} else if (res_id > 20000000) {
			// Ids above 20000000 are shifted down by 10000000 before the same *100+1 mapping, so
			// 20001234 and 10001234 both give 1000123401.
			res_id -= 10000000;
			base_number = res_id * 100 + 1;
		} else {
			base_number = res_id * 100 + 1;
		}
		return base_number;
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	public static int GetRoleWeaponPartical (int expire, int res_id)
	{
		int base_number;
		if (expire < TimeUtils.GetServerTimeMs () / 1000) {
			base_number = 0;
		} else {
			// A res_id of 1234 that has not expired gives 123401.
			base_number = res_id * 100 + 1;
		}
		return base_number;
	}

	// 头顶信息
	public HeadInfo HeadBar { [MethodImpl (MethodImplOptions.NoInlining)] get { return _headinfo; } }

	// 初始化位于头顶的血条
	[MethodImpl (MethodImplOptions.NoInlining)]
	private void InitHeadInfoAppear ()
	{
		// Both flags start true; only the logic flag can be overridden from the appearance data,
		// and it stays true when there is none.
		_headinfo_visible_distance = true;
		_headinfo_visible_logic = true;
		if (_data.appear == null) {
			return;
		}
		_headinfo_visible_logic = _data.appear.init_head_info_visible;
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	void ClearHeadInfo ()
	{
		if (_headinfo == null) {
			return;
		}
		// Unregisters from the shared panel before dropping the reference, so the panel does not
		// keep a stale entry.
		PluginApp.head_info_panel.RemoveHeadInfo (_headinfo);
		_headinfo = null;
	}

	// 闪烁: 身体换成受击色
	[MethodImpl (MethodImplOptions.NoInlining)]
	void _FlashShow (Color c)
	{
		Renderer r = GetBodyRenderer ();
		if (r != null) {
			r.material.color = c;
		}
	}

	// 闪烁结束: 身体换回原色
	[MethodImpl (MethodImplOptions.NoInlining)]
	void _FlashHide (Color c)
	{
		Renderer r = GetBodyRenderer ();
		if (r != null) {
			r.material.color = c;
		}
	}

	// 身体在 duration 秒内淡出
	[MethodImpl (MethodImplOptions.NoInlining)]
	IEnumerator _FadeOutNow (float duration)
	{
		Renderer r = GetBodyRenderer ();
		if (r == null) {
			yield break;
		}
		MaterialColorEffect effect = GameObjectUtils.GetOrCreateComponent<MaterialColorEffect> (r.gameObject);
		// Fades the body from opaque white to fully transparent white over duration seconds.
		yield return effect.ChangeColor (Color.white, new Color (1f, 1f, 1f, 0f), duration);
	}
}
