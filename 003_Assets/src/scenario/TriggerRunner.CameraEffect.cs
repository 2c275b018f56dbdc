/*
 * Carries out the scenario trigger actions for one-way block effects, particle effects, time
 * scale, global values, game and boss events, camera control, cut scenes and tasks. Each handler
 * reads named arguments from its TriggerBase and passes them on to shared services such as
 * BaseApp.simpleEffect, PluginMM.camera, PluginMM.obj and the manager in _mgr. The actions that
 * take time (Wait, CameraPath, CameraPos, CameraLookAt, CutScene and
 * PlayCutScene_BackScreenWithRoom) do no work here: each returns an iterator object holding this
 * runner and its inputs, and the caller steps it. Some handlers set the runner flags
 * _has_play_camera, _has_set_timer and _is_end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using Object = UnityEngine.Object;

namespace scenario
{
	internal partial class TriggerRunner
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetOneWay(TriggerBase act)
		{
			// Only the presence of "reverse" matters, not its value; the blocks come from the
			// "name" argument.
			string eft_res_id = act.GetString(this, "res_id", null);
			List<BlockBehaviour> components = act.GetComponents<BlockBehaviour>(this, "name", false);
			bool flag = act.HasArg("reverse");
			this._SetOneWay(true, components, "blue_3d_holoeffect_2", eft_res_id, flag);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearOneWay(TriggerBase act)
		{
			List<BlockBehaviour> components = act.GetComponents<BlockBehaviour>(this, "name", false);
			// The effect type and id are passed as null, so each block's effect type is also set
			// to null after it is cleared.
			this._SetOneWay(false, components, null, null, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void _SetOneWay(bool set_block, List<BlockBehaviour> blocks, string eft_type, string eft_res_id, bool reverse)
		{
			this.Trace("#_SetOneWay", new object[]
			{
				set_block,
				eft_type,
				ListUtils.SafeGetCount<BlockBehaviour>(blocks)
			});
			List<BlockBehaviour>.Enumerator enumerator = blocks.GetEnumerator();
			while (enumerator.MoveNext())
			{
				BlockBehaviour block = enumerator.Current;
				// A block that has no BlockEffectBehaviour gets one added, so clearing a block can
				// also attach the component.
				BlockEffectBehaviour orCreateComponent = GameObjectUtils.GetOrCreateComponent<BlockEffectBehaviour>(((Component)block).gameObject);
				if (set_block)
				{
					orCreateComponent.SetOneWay(reverse);
				}
				else
				{
					orCreateComponent.ClearOneWay();
				}
				// This runs after both setting and clearing, so the effect always follows the
				// current set_block call.
				orCreateComponent.SetEffectType(eft_type, eft_res_id);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StopEffect(TriggerBase act)
		{
			// The "name" and "obj_id" branches are independent, so a trigger that has both stops
			// both effects.
			string eft_name = act.GetString(this, "name", null);
			if (eft_name != null)
			{
				GameObject go = act.GetGameObject(this, false);
				if (go)
				{
					ParticleSystemUtils.EnableEmission(go, false);
				}
				// The emission is turned off before the effect is stopped, and only when the
				// action's GameObject was found.
				BaseApp.simpleEffect.StopByName(eft_name, false);
			}
			string text = act.GetString(this, "obj_id", null);
			if (text != null)
			{
				BaseApp.simpleEffect.StopByName(text, false);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PlayEffect(TriggerBase act)
		{
			string eft_name = act.GetString(this, "name", null);
			string res_id = act.GetString(this, "res_id", null);
			string obj_id = act.GetString(this, "obj_id", null);
			// A "name" argument takes priority: obj_id is then ignored, and an effect is spawned
			// only if both res_id and the GameObject exist. Example: name "a", res_id "r" and a
			// found GameObject enable its emission and spawn "r" named "a" at its transform.
			if (eft_name != null)
			{
				GameObject go = act.GetGameObject(this, false);
				if (go)
				{
					ParticleSystemUtils.EnableEmission(go, true);
				}
				if (res_id == null || !go)
				{
					return;
				}
				this.AddEffect(eft_name, go.transform, res_id);
				return;
			}
			if (res_id == null)
			{
				return;
			}
			if (obj_id == null)
			{
				// With res_id set but no name and no obj_id, the effect goes to the main UI
				// instead of the world.
				PluginMM.mainui.PlayEffect(res_id, 0f);
				return;
			}
			ObjBehaviour objBehaviour = PluginMM.obj.FindObjByObjId(obj_id, false);
			if (!objBehaviour)
			{
				return;
			}
			// The spawned effect is named after obj_id, so a StopEffect with the same obj_id can
			// find it by name.
			this.AddEffect(obj_id, ((Component)objBehaviour).transform, res_id);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddEffect(string name, Transform t, string res_id)
		{
			// The effect is placed at the transform's position and faces along its forward vector.
			SimpleEffect simpleEffect = BaseApp.simpleEffect.AddEffect(res_id, t.position, 0f, 5f, new Vector3?(t.forward), null, default(Vector3?), false, false);
			// The name is set so StopByName can find this effect later.
			simpleEffect.name = name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private IEnumerator Wait(TriggerBase act)
		{
			WaitIterator iterator = new WaitIterator(0);
			iterator._trunner = this;
			iterator.act = act;
			return iterator;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetTime(TriggerBase act)
		{
			// If "set" is missing the scale is 1; the flag records that the time scale was changed
			// by this runner.
			float timeScale = act.GetFloat(this, "set", 1f);
			this._has_set_timer = true;
			TimeUtils.SetTimeScale(timeScale);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UnsupportMultiplayer(TriggerBase act)
		{
			// In a local-AI scene the run goes on; in any other scene _is_end is set.
			if (PluginMM.scene.IsLocalAI)
			{
				return;
			}
			this._is_end = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UnsupportSceneType(TriggerBase act)
		{
			int[] intArr = act.GetIntArr(this, "val", false);
			// _is_end is set only when the current scene_sort_id is among the "val" values.
			if (Array.IndexOf<int>(intArr, PluginMM.scene.model.scene_base.scene_sort_id) < 0)
			{
				return;
			}
			this._is_end = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetGlobal(TriggerBase act)
		{
			ParamInfo[] array = act.GetParams();
			ParamInfo paramInfo;
			for (int i = 0; i < array.Length; i++)
			{
				paramInfo = array[i];
				if (paramInfo.name != null && paramInfo.value != null)
				{
					// int.Parse throws on text that is not an integer; "7" becomes 7. Parameters
					// whose name or value is null are skipped.
					int value = int.Parse(paramInfo.value);
					this._mgr.SetGlobal(paramInfo.name, value, true);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendGameEvent(TriggerBase act)
		{
			string args = act.GetString(this, "args", null);
			ISceneBehavior sceneBehavior = PluginMM.scene.CurrentBehavior;
			sceneBehavior.ScenarioOnGameEvent(args);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendBossEvent(TriggerBase act)
		{
			string args = act.GetString(this, "args", null);
			PluginMM.obj.Sceneario_OnBossEvent(args);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CameraFollow(TriggerBase act)
		{
			// "follow" is checked first, so a trigger that has both "follow" and "stop" only
			// starts following.
			if (act.HasArg("follow"))
			{
				this._has_play_camera = true;
				bool self = act.HasArg("self");
				PluginMM.camera.StartFollow(null, self);
				return;
			}
			if (act.HasArg("stop"))
			{
				PluginMM.camera.StopFollow();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private IEnumerator CameraPath(TriggerBase act)
		{
			CameraPathIterator iterator = new CameraPathIterator(0);
			iterator._trunner = this;
			iterator.act = act;
			return iterator;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private IEnumerator CameraPos(TriggerBase act)
		{
			CameraPosIterator iterator = new CameraPosIterator(0);
			iterator._trunner = this;
			iterator.act = act;
			return iterator;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private IEnumerator CameraLookAt(TriggerBase act)
		{
			CameraLookAtIterator iterator = new CameraLookAtIterator(0);
			iterator._trunner = this;
			iterator.act = act;
			return iterator;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CameraParams(TriggerBase act)
		{
			if (act.HasArg("ang_x"))
			{
				int theta = act.GetInt(this, "ang_x", 0);
				PluginMM.camera.SetCameraParams_AngleX(theta);
			}
			if (act.HasArg("ang_y"))
			{
				int phi = act.GetInt(this, "ang_y", 0);
				PluginMM.camera.SetCameraParams_AngleY(phi);
			}
			// This call runs even when neither angle argument is present.
			PluginMM.camera.SetCameraParams_NoAnim();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CameraKeep(TriggerBase act)
		{
			// This clears the flag that CameraFollow sets.
			this._has_play_camera = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private IEnumerator CutScene(TriggerBase act)
		{
			CutSceneIterator iterator = new CutSceneIterator(0);
			iterator._trunner = this;
			iterator.act = act;
			return iterator;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerator PlayCutScene_BackScreenWithRoom(string room_res_id, PlayCutSceneFunc play_fn)
		{
			PlayCutSceneBackScreenWithRoomIterator iterator = new PlayCutSceneBackScreenWithRoomIterator(0);
			iterator._trunner = this;
			iterator.room_res_id = room_res_id;
			iterator.play_fn = play_fn;
			return iterator;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddTask(TriggerBase act)
		{
			GameObject gameObject = act.GetGameObject(this, true);
			if (gameObject == null)
			{
				return;
			}
			// A non-empty task_ids list is passed on with a null token. An empty list switches to
			// the obj_id path, and ids is then passed as null.
			int[] ids = act.GetIntArr(this, "task_ids", true);
			string token = null;
			if (ids.Length == 0)
			{
				ids = null;
				token = act.GetString(this, "obj_id", null);
				if (token == null)
				{
					SetError("AddTrigger failed: Token is null or empty", new object[0]);
					return;
				}
				// The token path is refused while the manager uses the network, and also when the
				// object is already dead.
				if (_mgr.IsUseNetwork)
				{
					SetError("AddTrigger failed: Tasks is null or empty", new object[0]);
					return;
				}
				if (_mgr.IsObjDead(token))
				{
					SetError("AddTrigger failed: Obj is not found", new object[0]);
					return;
				}
			}
			_mgr.AddTask(gameObject.transform, ids, token);
		}
	}
}
