/*
 * Creates client-side scene objects: guard NPCs, other scene entries, traps, beasts, goddesses and
 * spirits. Each method fills a new ObjData with aoi_id 0, a type code, a base id, a position, a
 * camp and a master id, and usually attaches an appearance record. It then passes the data to
 * PluginMM.obj.AddObject(data, true) and finishes setup on the ObjBehaviour that comes back. The
 * goddess and spirit methods that store a follower on the master remove the master's previous
 * follower first, so each master keeps one such follower.
 */
using System;
using UnityEngine;


internal partial class ObjectModel : Model 
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public ObjBehaviour AddLocalGuardNPC(float x, float y, 
		int sceneaoi_id, 
		entity.GuardNpcBase mbase, 
		ObjBehaviour master, 
		int dir, 
		int phase_id,
		int camp_id,
		GuardNpcAppearData appear)
	{
		// A dir of 0 means "pick one": Random.Range with int bounds returns 0 to 359. A caller can
		// therefore never request exactly 0 degrees.
		if (dir == 0)
			dir = UnityEngine.Random.Range(0, 360);

		ObjData data = new ObjData ();

		//重置数据
		data.aoi_id = 0;
		data.aoi_type = 4;

		//通过场景坐标获取实际位置
		data.pos = PluginMM.scene.GetPos(x,y);

		data.direction = (short)dir;
		// With no master the link is 0.
		data.master_aoi_id =  master != null ? master.Data.aoi_id : 0;

		// The appearance record receives the same aoi id and type as data (0 and 4 here) and the
		// base max_hp, so both stay in step.
		if (appear != null)
		{
			data.appear = appear;
			appear.aoi_id = data.aoi_id;
			appear.aoi_type = data.aoi_type;
			appear.max_hp = mbase.max_hp;
		}

		data.SetObjectHp (mbase.max_hp,0, 0);
		data.phase_id = phase_id;
		data.sceneaoi_id = sceneaoi_id;
		data.base_id = mbase.id;
		data.zhenyin = camp_id;
		// Base speed is stored in thousandths, so 3500 becomes 3.5f. A zero or negative value
		// leaves the ObjData default speed in place.
		if (mbase.speed > 0)
			data.speed = mbase.speed / 1000f;

		ObjBehaviour obj = PluginMM.obj.AddObject(data, true);
		// ObjId is set only for a nonzero scene id; for example, 12 gives "sceneguardnpc12".
		if (sceneaoi_id != 0)
			obj.ObjId = "sceneguardnpc" + sceneaoi_id;
		
		return obj;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public ObjBehaviour AddLocalOther(entity.SceneAoi sceneaoi, ObjAppearData appear)
	{
		ObjData data = new ObjData();

		//重置数据
		data.aoi_id = 0;
		data.aoi_type = (byte)sceneaoi.type;
		// The scene x and y go straight into x and z with height 0, without the scene.GetPos
		// lookup the other methods use.
		data.pos = new Vector3(sceneaoi.x, 0, sceneaoi.y);
		data.sceneaoi_id = sceneaoi.id;
		data.base_id = sceneaoi.class_id;

		if (appear != null)
		{
			data.appear = appear;
			appear.aoi_id = data.aoi_id;
			appear.aoi_type = data.aoi_type;
		}

		ObjBehaviour obj = PluginMM.obj.AddObject(data, true);
		// Unlike AddLocalGuardNPC, the id is set even when sceneaoi.id is 0.
		obj.ObjId = "sceneguardnpc" + sceneaoi.id;
		// Only type 6 entries take their stored direction, applied as a rotation about the Y axis.
		if (sceneaoi.type == 6)
			obj.gameObject.transform.eulerAngles = new Vector3(0, sceneaoi.direction, 0);

		return obj;
	}
	
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public ObjBehaviour AddLocalTrap(int base_id, int scene_aoi_id, Vector3 pos)
	{
		// With no attacker, the full overload takes its no-attacker branch for camp and master.
		return AddLocalTrap(base_id, scene_aoi_id, pos, null, null, null);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public ObjBehaviour AddLocalTrap(int trap_id, int scene_aoi_id, Vector3 pos, ObjBehaviour attacker, entity.SkillBase skill_base, entity.SkillDetail skill_detail)
	{
		ObjData data = new ObjData ();
		data.aoi_id = 0;
		data.sceneaoi_id = scene_aoi_id;
		data.base_id = trap_id;
		data.pos = PluginMM.scene.GetPos (pos.x,pos.z);
		data.aoi_type = 10;

		entity.TrapBase trap_base = DB.TrapBaseMap [trap_id];

		TrapAppearData appear = new TrapAppearData();
		appear.SetBaseId(trap_id);
		data.appear = appear;

		// An attacker's trap joins the attacker's camp. Otherwise the camp is offset from the main
		// role's, for example 2 becomes 102.
		if(attacker != null)
		{
			data.zhenyin = attacker.Data.zhenyin;
		}
		else 
		{
			//增加屏蔽陷阱之间的碰撞
			data.zhenyin = PluginMM.mainRole.GetMainRole().Data.zhenyin + 100;
		}
		data.master_aoi_id = attacker == null ? 0 : attacker.Data.aoi_id;
		ObjBehaviour obj = PluginMM.obj.AddObject(data, true);
		// This runs after AddObject because the attacker and skill info is set on the returned
		// behaviour.
		obj.SetLocalTrapInfo(attacker, skill_base, skill_detail);
		return obj;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public ObjBehaviour AddLocalBeast(int beast_id, Vector3 pos, int master_id, int duration, ObjBehaviour master, bool is_qiyu = false)
	{
		entity.BeastBase beast_base = DB.BeastBaseMap [beast_id];
		ObjData data = new ObjData ();
		data.aoi_id = 0;

		data.base_id = beast_id;
		data.aoi_type = 11;
		data.pos = PluginMM.scene.GetPos (pos.x,pos.z);
		data.direction = (short) (UnityEngine.Random.Range (0,360));
		// Beast HP is the master's max HP scaled by hp_radix and truncated to uint, so 10000 × 0.3
		// gives 3000.
		uint hp = (uint)(master.Data.max_hp * beast_base.hp_radix);
		data.SetObjectHp (hp,0,0);
		
		if (master != null)
			data.zhenyin = master.Data.zhenyin;
		// The master link comes from the master_id argument, not from master.Data.
		data.master_aoi_id = master_id;

		BeastAppearData appear = new BeastAppearData ();
		appear.SetBaseId(beast_id);
		appear.max_hp = hp;

		data.appear = appear;

		ObjBehaviour obj = PluginMM.obj.AddObject (data, true);

		// The duration and the is_qiyu flag are handed to the behaviour after creation.
		obj.SetLocalBeastInfo (master, duration, is_qiyu);

		return obj;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public ObjBehaviour AddLocalNvshen(int nvshen_id, int nvshen_level, Vector3 pos, ObjBehaviour master, int horse_id)
	{
		Assert.AssertTrue(master != null, null);

		entity.GoddessBase goddess_base = DB.GoddessBaseMap [nvshen_id];
		int dir = (int) (UnityEngine.Random.Range (0,360));
		ObjData data = new ObjData();
		data.aoi_id = 0;
		data.aoi_type = 8;
		data.base_id = nvshen_id;
		data.direction = (short)dir;
		data.zhenyin = master.Data.zhenyin;
		data.master_aoi_id = master.Data.aoi_id;
		data.pos = PluginMM.scene.GetPos (pos.x,pos.z);
		NvshenAppearData appear = new NvshenAppearData ();
		appear.SetBaseId(nvshen_id);
		appear.nvshen_level = nvshen_level;
		appear.horse_id = horse_id;

		data.appear = appear;

		ObjBehaviour obj = PluginMM.obj.AddObject(data, true);

		// The new goddess is added before the old follower is removed, and then it becomes the
		// master's follower.
		if (master.FollowNvShen != null)
		{
			PluginMM.obj.RemoveObject(master.FollowNvShen);
		}

		master.FollowNvShen = obj;
		
		return obj;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public ObjBehaviour AddLocalYueqiNvshen(Vector3 pos, ObjBehaviour master, int yueqi_id, int level)
	{
		Assert.AssertTrue(master != null, null);

		// The base entry and the direction are fixed: table id 116, facing 220 degrees.
		entity.GoddessBase goddess_base = DB.GoddessBaseMap [116];
		int dir = 220;
		ObjData data = new ObjData();
		data.aoi_id = 0;
		data.aoi_type = 8;
		data.base_id = 116;
		data.direction = (short)dir;
		data.zhenyin = master.Data.zhenyin;
		data.master_aoi_id = master.Data.aoi_id;
		data.pos = PluginMM.scene.GetPos (pos.x,pos.z);
		NvshenAppearData appear = new NvshenAppearData ();

		// yueqi_id above 4 switches the appearance to base 119, so 5 gives 119 and 4 gives 116.
		if (yueqi_id > 4)
		{
			appear.SetBaseId(119);
		}
		else
		{
			appear.SetBaseId(116);
		}

		appear.nvshen_level = level;
		appear.yueqi_id = yueqi_id;

		data.appear = appear;

		//每次都重新生成月奇女神
		ObjBehaviour obj = PluginMM.obj.AddObject(data, true);
		// This goddess is only flagged. It is not stored in master.FollowNvShen, so it leaves the
		// master's existing follower untouched.
		obj.IsYueQiNvshen = true;
		return obj;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public ObjBehaviour AddLocalPartyNvshen(Vector3 pos, ObjBehaviour master, int nvshen_id, int res_id, int level)
	{
		Assert.AssertTrue(master != null, null);

		entity.GoddessBase goddess_base = DB.GoddessBaseMap [nvshen_id];
		int dir = (int) (UnityEngine.Random.Range (0,360));
		ObjData data = new ObjData();
		data.aoi_id = 0;
		data.aoi_type = 8;
		data.base_id = nvshen_id;
		data.direction = (short)dir;
		data.zhenyin = master.Data.zhenyin;
		data.master_aoi_id = master.Data.aoi_id;
		data.pos = PluginMM.scene.GetPos (pos.x,pos.z);
		NvshenAppearData appear = new NvshenAppearData ();
		// base_id is assigned directly rather than through SetBaseId. res_id and the nickname from
		// the goddess table are set alongside it.
		appear.base_id = nvshen_id;
		appear.res_id = res_id;
		appear.nick = DB.GoddessBaseMap[nvshen_id].goddess_nick;
		appear.nvshen_level = level;

		data.appear = appear;

		ObjBehaviour obj = PluginMM.obj.AddObject(data, true);

		// As in AddLocalNvshen, any previous follower goddess is removed and replaced by this one.
		if (master.FollowNvShen != null)
		{
			PluginMM.obj.RemoveObject(master.FollowNvShen);
		}

		master.FollowNvShen = obj;

		return obj;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public ObjBehaviour AddLocalSpirit(int base_id, Vector3 pos, ObjBehaviour master)
	{
		Assert.AssertTrue(master != null, null);
		
		// The spirit's base id is looked up in the equipment table, not in a separate spirit
		// table.
		entity.EquipBase equip_base = DB.EquipBaseMap[base_id];
		int dir = (int) (UnityEngine.Random.Range (0,360));
		ObjData data = new ObjData();
		data.aoi_id = 0;
		data.aoi_type = 23;
		data.base_id = base_id;
		data.direction = (short)dir;
		data.zhenyin = master.Data.zhenyin;
		data.master_aoi_id = master.Data.aoi_id;
		data.pos = PluginMM.scene.GetPos (pos.x,pos.z);
		SpititAppearData appear = new SpititAppearData ();
		appear.SetBaseId(base_id);

		data.appear = appear;
		
		ObjBehaviour obj = PluginMM.obj.AddObject(data, true);

		// The spirit replaces any spirit already following the master.
		if (master.FollowSpirit != null)
		{
			PluginMM.obj.RemoveObject(master.FollowSpirit);
		}
		
		master.FollowSpirit = obj;
		
		return obj;
	}
}
