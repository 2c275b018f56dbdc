/*
 * Plays a wedding cut scene as a coroutine. Behind a black screen it spawns the two newlyweds, a
 * host and up to 20 scene NPCs. It takes over NPC placement through a motion callback and drives
 * the couple and the game camera from a sampled walk animation, then runs a dialogue trigger and a
 * hug before tearing everything down. InitPos must run before InitObjs, because AddHost reads the
 * host GameObject that InitPos looks up. Cleanup is registered with Task.SetLeave and also invoked
 * explicitly near the end. It resets the static flag, clears the slot data, removes the spawned
 * objects and restores the camera and UI.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using entity;
using UnityEngine;
using Object = UnityEngine.Object;
using scenario;

// [结婚过场动画]
internal partial class WeddingCutScene
{
	// 结婚过场动画播放
	private static bool _is_playing = false;
	/// <summary>
	/// The flag is static, so only one cut scene can run at a time across all instances. It becomes
	/// true after the first fade to black and is cleared only by the leave callback.
	/// </summary>
	public static bool IsPlaying
	{
		get
		{
			return _is_playing;			
		}
	}
	
	private ObjBehaviour _obj_left = null;
	private ObjBehaviour _obj_right = null;
	private ObjBehaviour _obj_host = null;
	private List<ObjBehaviour> _obj_others = null;
	
	// 走路动画中新人站位的目标点
	private Transform _walk_role_t;
	
	// 放置NPC的区域ID
	private static readonly string[] s_pos_id_arr = new string[]{"Block06_Before", "Block08_Before"};
	// 放置在区域里的NPC的朝向
	private static readonly float[] s_pos_dir_arr = new float[]{0, 180};
	// 放置在区域里的NPC的个数
	private static readonly int[] s_pos_num_arr = new int[]{20, 20};
	// 可放置NPC的坐标列表
	private List<PosInfo> _pos_list = null;
	/// <summary>
	/// A used_aoi_id of 0 marks a slot that has never been assigned.
	/// </summary>
	private class PosInfo
	{
		// 坐标
		public MotionInfo info;
		// 当前使用这个坐标的NPC的AOIID
		public int used_aoi_id;
	};
	
	// 隐藏位置
	private MotionInfo _hide_pos;
	
	// 主持人的位置
	private GameObject _host_pos = null;
	
	// 走路动画
	private GameObject _walk_anim = null;
		
	// 整个任务流程需要用到的资源
	public static void CollectDepends(object pack)
	{
		// Any pack that is not a SceneResPack throws on this cast.
		SceneResPack res_pack = (SceneResPack)pack;
		
		res_pack.AddPrefab(PrefabType.SimpleEffect, "Effect/Prefab/UICommon/ce_hou");
		res_pack.AddPrefab(PrefabType.SimpleEffect, "Effect/Prefab/UICommon/ce_qian");			
		
		// Registers the six clips used by PlayWalk, SetFace2Face and PlayHug for both resource
		// ids, built with 1 and 2 as the second argument.
		for(int i = 1; i <= 2; ++i)
		{
			int avatar_id = ObjUtils.GetRoleResId(10130003, i, (int)ObjUtils.Prof.GJ, 0, false, 0);
			
			res_pack.AddRoleCustomAnimClip(avatar_id, "animation/gj_play/ek_luoduxun_male");
			res_pack.AddRoleCustomAnimClip(avatar_id, "animation/gj_play/ek_luoduxun_male5");
			res_pack.AddRoleCustomAnimClip(avatar_id, "animation/gj_play/ek_luoduxun_male1");
			res_pack.AddRoleCustomAnimClip(avatar_id, "animation/gj_play/ek_luoduxun_male1_wait");
			res_pack.AddRoleCustomAnimClip(avatar_id, "animation/gj_play/ek_luoduxun_female1");
			res_pack.AddRoleCustomAnimClip(avatar_id, "animation/gj_play/ek_luoduxun_female1_wait");
		}
	}
	
	// 播放
	public IEnumerator Play(scenario.TriggerRunner runner)
	{
		// Throws before touching any state, so a rejected call leaves the running scene intact.
		if(WeddingCutScene._is_playing)
		{
			throw new Exception("WeddingCutScene is already playing");
		}
		
		runner.SetFilmViewDepth(5020);
		// Fading to black first hides the spawning and repositioning that follow.
		yield return Task.Call(runner.ShowBlackScreen(true, 0.7f, true));
		
		// init
		WeddingCutScene._is_playing = true;
		InitPos();
		InitObjs();
		
		// 花篮走位动作
		PluginMM.obj.SetCustomMotion(GetMotionInfo);
		// Distance-based visibility stays off while the custom motion callback is active; the
		// leave callback turns it back on.
		PluginMM.obj.EnableVisiblebyDistance = false;
		
		// 隐藏附近npc
		PluginMM.obj.SetAppearVisibleDistanceAll();
		
		// 换镜头
		PluginMM.camera.StopFollow();
		runner.HideAll(FilmViewType.HideUI);
		
		// 设置任务中断时清除数据
		Task.SetLeave(() =>
		{
			// The lambda captures runner, so the same trigger's UI is restored. TermPos nulls
			// _pos_list, which makes GetMotionInfo return null from then on.
			WeddingCutScene._is_playing = false;
			
			TermPos();
			TermObjs();
			
			PluginMM.obj.SetCustomMotion(null);
			PluginMM.obj.EnableVisiblebyDistance = true;
			
			PluginMM.camera.ResumeFollow(false);
			
			runner.ShowAll();
		});
		
		// 走过去	
		Task.RunSubTask(PlayWalk());
		
		// The walk subtask is already running, so the scene is revealed while the couple is
		// mid-walk.
		PluginMM.mainui.PlayEffect("Effect/Prefab/UICommon/ce_hou", 0.5f);
		yield return Task.Call(runner.ShowBlackScreen(false, 0.7f, true));
		
		// hold living
		while(Task.IsSubTaskRuning())
		{
			// PlayWalk finishes once the elapsed time passes the clip length, so this waits
			// roughly one clip length.
			yield return null;
		}
		
		// 面对面
		SetFace2Face();
		yield return 1000;
		
		// 玩家剧情对话
		yield return Task.Call(PlayTalk());
		
		PluginMM.mainui.PlayEffect("Effect/Prefab/UICommon/ce_qian", 0);
		yield return 500;
		
		// 抱抱
		PlayHug();
		yield return 5000;
		
		runner.SetBlackScreenSprite("Jiehunguochang");
		yield return Task.Call(runner.ShowBlackScreen(true, 1.3f, true));
		yield return 500;
		
		// Cleanup runs while the screen is still black, so removing the NPCs and restoring the
		// camera are not seen. OnLiyiEnd fires only after the final fade.
		Task.InvokeLeave();
		yield return Task.Call(runner.ShowBlackScreen(false, 0.7f, true));
		
		PluginMM.wedding_scene.OnLiyiEnd();
	}
	
	// 增加结婚NPC
	private void InitObjs()
	{
		PackWedding.M2C_WEDDING_INFO info = PluginMM.wedding_scene.model.WeddingInfo;
		
		// Both newlyweds get zhenyin NotHostile, which makes GetMotionInfo leave their positions
		// to this class.
		_obj_left  = AddNewlywed(info.gender1, WeddingWrap.NEWLYWED_OBJ_ID1);
		_obj_right = AddNewlywed(info.gender2, WeddingWrap.NEWLYWED_OBJ_ID2);
		
		// Depends on _host_pos, which InitPos sets.
		_obj_host = AddHost(10077, WeddingWrap.WEDDING_HOST_OBJ_ID, _host_pos);
		_obj_others = AddOtehrs(20);
	}
	
	public static string GetHostNick()
	{
		NpcBase npc_base = DB.NpcBaseMap[10077];
		
		return npc_base.nick;
	}
	
	// 删除结婚NPC
	private void TermObjs()
	{
		PluginMM.obj.RemoveObject(_obj_right);
		PluginMM.obj.RemoveObject(_obj_left);
		PluginMM.obj.RemoveObject(_obj_host);
		
		// The newlyweds and the host are passed straight to RemoveObject; only the others list is
		// null-checked and then dropped.
		if(_obj_others != null)
		{
			_obj_others.ForEach(PluginMM.obj.RemoveObject);
			
			_obj_others = null;
		}
	}
	
	// 播放走位动画
	private IEnumerator PlayWalk()
	{
		_obj_left.PlayCustom("animation/gj_play/ek_luoduxun_male", obj.ObjAnimPlayMode.CrossFade, WrapMode.Loop);
		_obj_right.PlayCustom("animation/gj_play/ek_luoduxun_male5", obj.ObjAnimPlayMode.CrossFade, WrapMode.Loop);		
		
		// Uses the default clip of the legacy Animation component on the walk object.
		AnimationClip clip = _walk_anim.animation.clip;
		
		Transform walk_t = _walk_anim.transform;
		
		// 目标坐标
		Transform role_target_t = walk_t.FindChild("tianhua02");
		// 摄像机坐标
		Transform camera_t = walk_t.FindChild("tianhua01");
		Camera cam = camera_t.camera;
		
		// Kept so that SetFace2Face can place the couple at the spot where the walk ended.
		_walk_role_t = role_target_t;
		
		float t = Time.time;
		while(true)
		{
			float dt = Time.time - t;
			// Samples the clip manually at the elapsed time instead of playing it. Each frame
			// moves the child transforms, and the couple and camera then copy them.
			_walk_anim.SampleAnimation(clip, dt);
			
			// Offsets run along the target's right axis. With the target at the origin and right =
			// (1,0,0), the left partner stands at x = -0.36588 and the right partner at x =
			// 0.36588.
			SetNewlywedPos(_obj_left,  role_target_t, -0.36588f, 0);
			SetNewlywedPos(_obj_right, role_target_t, 0.36588f, 0);
			
			SetCameraPos(cam);
			
			// The check comes after sampling, so one frame past the clip length is still applied
			// before the loop exits.
			if(dt > clip.length)
			{
				break;
			}
			
			yield return null;
		}
	}
	
	// 面对面，走动作
	private void SetFace2Face()
	{
		// 左边				
		_obj_left.PlayCustom("animation/gj_play/ek_luoduxun_male1", obj.ObjAnimPlayMode.CrossFade, WrapMode.Loop);
		// The pair moves slightly closer together. A yaw of +90 turns the left partner toward the
		// target's right and -90 turns the right partner the other way, so they face each other.
		SetNewlywedPos(_obj_left,  _walk_role_t, -0.345175f, 90);
			
		// 右边
		_obj_right.PlayCustom("animation/gj_play/ek_luoduxun_male1_wait", obj.ObjAnimPlayMode.CrossFade, WrapMode.Loop);
		SetNewlywedPos(_obj_right, _walk_role_t, 0.345175f, -90);		
	}
	
	// 播放抱抱动作
	private void PlayHug()
	{
		// ClampForever holds the last frame of the hug until cleanup.
		_obj_left.PlayCustom("animation/gj_play/ek_luoduxun_female1", obj.ObjAnimPlayMode.CrossFade, WrapMode.ClampForever);
		_obj_right.PlayCustom("animation/gj_play/ek_luoduxun_female1_wait", obj.ObjAnimPlayMode.CrossFade, WrapMode.ClampForever);
	}
	
	// 播放对话剧情
	private IEnumerator PlayTalk()
	{
		scenario.TriggerRunner runner = PluginMM.scenario.RunTrigger("t_trigger_wed_cg_talk");
		// If the task is interrupted, the dialogue trigger is stopped as well.
		Task.SetLeave(runner.Stop);
		
		runner.SetFilmViewDepth(5020);
		
		// Polls once per frame until the trigger leaves the Runing state.
		while(runner.State == RunnerState.Runing)
		{
			yield return null;
		}
	}

	// 增加新婚NPC
	private static ObjBehaviour AddNewlywed(int gender, object obj_id)
	{
		// object运行时调用
		ObjData data = new ObjData();
		
		data.aoi_type = ObjAoiType.Preload;
		data.SetObjectHp(1000, 0, 0);
		data.zhenyin = (byte)ObjUtils.OperateLevel.NotHostile;

		RoleAppearData role_appear = new RoleAppearData();
		
		role_appear.prof = (byte)ObjUtils.Prof.GJ;
		role_appear.aoi_type = (byte)ObjAoiType.Preload;
		role_appear.max_hp = 1000;
		role_appear.gender = (byte)gender;
		role_appear.avatar_id = 10130003;
		role_appear.model_quality = ObjModelQuality.High;
	
		data.appear = role_appear;
		ObjBehaviour ret = PluginMM.obj.AddObject(data, true);
		
		// obj_id must be a string, or this cast throws.
		ret.ObjId = (string)obj_id;

		return ret;	
	}
	
	// 主持人
	private static ObjBehaviour AddHost(int npc_id, object obj_id, object go)
	{
		// go must be a non-null GameObject; otherwise the cast or the transform access throws.
		Transform t = ((GameObject)go).transform;
		
		// object运行时调用
		ObjData data = new ObjData();
		
		data.aoi_type = ObjAoiType.OwnNpc;
		data.base_id = npc_id;
		data.pos = t.position;
		// The yaw in degrees is truncated to a short.
		data.direction = (short)t.eulerAngles.y;
		// NotHostile here too, so the host keeps its own placement instead of receiving a slot.
		data.zhenyin = (byte)ObjUtils.OperateLevel.NotHostile;
		ObjAppearData appear = ObjUtils.CreateNpcAppearData(npc_id, true);
		data.appear = appear;
	
		ObjBehaviour ret = PluginMM.obj.AddObject(data, true);
		ret.ObjId = (string)obj_id;

		return ret;
	}
	
	// 其它npc
	private static List<ObjBehaviour> AddOtehrs(int num)
	{
		List<ObjBehaviour> ret = new List<ObjBehaviour>();
		int scene_id = 10001;
		
		List<entity.SceneAoi> scene_map = DBUtils.GetSceneAoiListBySceneId(scene_id);
		
		foreach (entity.SceneAoi scene_aoi in scene_map) {
			// Keeps only entries of type 6 whose NPC has an empty role_appear and passes
			// IsNormalNpc.
			if (scene_aoi.type != 6) {
				continue;
			}

			NpcBase nb = DB.NpcBaseMap[scene_aoi.class_id];

			if (!HashtableUtils.IsEmpty(nb.role_appear)) {
				continue;
			}
	
			if (!ObjUtils.IsNormalNpc(nb)) {
				//只保留normal类型的npc
				continue;
			}
			
			// The scene list order decides which NPCs are spawned; the loop stops at num, or
			// earlier if the scene runs out.
			ObjBehaviour scene_obj = PluginMM.scene.AddSceneAoiObj(scene_aoi, false, 0, 0, true);
			ret.Add(scene_obj);
			
			// 个数足够则OK
			if(ret.Count >= num) break;
		}
		
		return ret;
	}
	
	// 设置结婚NPC的坐标	
	private static void SetNewlywedPos(object obj, object t, float off_x, float off_dir)
	{
		Vector3 pos  = ((Transform)t).position  + (((Transform)t).right) * off_x;
		float   dir  = ((Transform)t).eulerAngles.y + off_dir;
		
		ObjBehaviour ef = (ObjBehaviour)obj;
		
		// Only x and z of the computed world position are applied.
		ef.PlaySetPos(pos.x, pos.z);		
		ef.PlaySetDir(dir);			// 设置面向
	}
	
	// 设置摄像机
	public void SetCameraPos(Camera c)
	{
		Transform main_t;
		float fov;
		
		// The game camera copies the animated camera's position, rotation and field of view each
		// frame, then a camera-move notification is fired.
		main_t = PluginMM.camera.GetCameraTransform();
		Transform t = c.transform;
		
		// 同步坐标 
		main_t.position = t.position;
		main_t.rotation	= t.rotation;	
		fov = c.fieldOfView;
		PluginMM.camera.SetFov(fov);
		
		PluginMM.camera.FireCameraMove();
	}
	
	// 获取NPC站位回调
	private MotionInfo GetMotionInfo(ObjBehaviour obj)
	{
		// Returns null before InitPos and after TermPos, the same result the newlyweds get.
		if(_pos_list == null)
		{
			return null;
		}
		
		ObjData data = obj.Data;
		
		// 藏起来
		if(data.zhenyin == (byte)ObjUtils.OperateLevel.Host)
		{
			return _hide_pos;
		}
		
		// 结婚NPC自己控制位置
		if(data.zhenyin == (byte)ObjUtils.OperateLevel.NotHostile)
		{
			return null;
		}
			
		// 当前NPC已经使用的位置则不用再分配了
		foreach(PosInfo pos in _pos_list)
		{
			// An NPC that already holds a slot gets the same one again, so it does not jump
			// between callbacks.
			if(pos.used_aoi_id == data.aoi_id)
			{
				return pos.info;
			}
		}
		
		// 选择一个可用的坐标
		foreach(PosInfo pos in _pos_list)
		{
			// 取没有用过的或者已经释放的npc的坐标
			if(pos.used_aoi_id != 0 && PluginMM.obj.HasObj(pos.used_aoi_id))
			{
				continue;
			}
			
			// A slot is free when it was never assigned or its holder no longer exists; the first
			// such slot in the shuffled list is claimed.
			pos.used_aoi_id = data.aoi_id;					
			return pos.info;
		}
		
		// When every slot is held by a live object, the NPC is parked at the hide position.
		return _hide_pos;
	}
	
	// 清除坐标信息
	private void TermPos()
	{
		_hide_pos = null;
		_pos_list = null;
	}
	
	// 初始化坐标数据
	private void InitPos()
	{
		// 藏在坐标点
		_hide_pos = new MotionInfo();
		// Both hide coordinates are set to -1000.
		_hide_pos.x = -1000f;
		_hide_pos.y = -1000f;
		
		_pos_list = new List<PosInfo>();
		
		// 加载对话区域
		_host_pos = PluginMM.scenario.FindGo(WEDDING_ID_CENTER_NPC, true);
		
		// 加载走动动画
		_walk_anim = PluginMM.scenario.FindGo(WEDDING_ID_WALK, true);
		
		// 加载坐标列表
		for(int idx = 0; idx < s_pos_id_arr.Length; ++idx)
		{
			string block_block = s_pos_id_arr[idx]; 
			float  block_dir   = s_pos_dir_arr[idx];		
			int    block_num   = s_pos_num_arr[idx];
			
			// A block that is not found is skipped, so there may be fewer than 40 slots.
			BlockBehaviour block_obj = PluginMM.scenario.FindBehaviour<BlockBehaviour>(block_block, true);
			if(block_obj != null)
			{
				Rect rc = block_obj.GetBlockRect();
				
				AddPosList(rc, block_dir, block_num);
			}
		}
	}
	
	// 增加位置
	private void AddPosList(Rect rc, float dir, int count)
	{
		// 在区域里随机取坐标
		List<float> poses = RectUtils.GetRandomPos(rc, count, 1f);
		
		int size = 0;
		PosInfo pos = null;
		
		while(true)
		{
			// GetRandomPos returns a flat list of coordinate pairs, and each pass consumes two
			// entries. For example, six values yield three slots.
			if(size >= poses.Count)
			{
				break;
			}
		
			pos = new PosInfo();
			pos.info = new MotionInfo();
			pos.info.x = poses[size];
			pos.info.y = poses[size + 1];
			pos.info.dir = dir;
			
			// 随机插入，打乱顺序
			int idx = UnityEngine.Random.Range(0, _pos_list.Count + 1);
			
			// The index ranges over 0..Count inclusive. This shuffles slots from both blocks
			// together, so slot order does not follow the blocks.
			_pos_list.Insert(idx, pos);
			
			size += 2;
		}
	}
}
