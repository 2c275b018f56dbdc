/*
 * Registers as scene behaviour 46 and listens for object deaths so that the main role's death
 * stops scene auto-play. Camps are resolved on master objects using aoi_type, safe mode, zhenyin,
 * red-name status, hate and gang. The scene enables auto pickup and money relive. The leave button
 * walks the role to a transfer object when one exists, and only falls back to the base leave
 * otherwise.
 */
using UnityEngine;

internal class ShengyuanControl : SceneBehavior
{

	public ShengyuanModel model;

	public override void OnAppInit()
	{
		PluginMM.scene.RegisterBehavior(46, this);
		PluginMM.obj.ObjDataDeadEvent += this.OnObjDie;
	}

	/// <summary>
	/// Returns early for a null object, for any object other than the main role, and when scene
	/// auto-play is not running.
	/// </summary>
	private void OnObjDie(ObjBehaviour obj)
	{
		if (!(obj != null))
		{
			return;
		}
		if (!obj.IsMainRole)
		{
			return;
		}
		if (!PluginMM.autoPlay.IsScenePlay)
		{
			return;
		}
		PluginMM.autoPlay.StopScenePlay();
	}

	public override void EnterScene()
	{
	}

	public override void LeaveScene()
	{
	}

	public override bool AutoPickup()
	{
		return true;
	}

	public override MainUIMode GetMainUIMode()
	{
		return MainUIMode.Empire;
	}

	public override ReliveConf GetShowRelive()
	{
		ReliveConf reliveConf = new ReliveConf();
		reliveConf.MoneyRelive = true;
		return reliveConf;
	}

	public override string GetObjCampTitle(ObjBehaviour obj)
	{
		return ObjUtils.GetHeadInfoGangTitle(obj.Data);
	}

	public override MainButtonMode GetMainButtonMode()
	{
		MainButtonMode mainButtonMode = MainButtonMode.Leave;
		return mainButtonMode;
	}

	public override ObjCampType GetCamp(ObjData self, ObjData target)
	{
		// Both sides are replaced by their master data before any rule is checked.
		self = ObjUtils.GetMasterObjData(self);
		target = ObjUtils.GetMasterObjData(target);
		// If exactly one side has aoi_type 5, the pair are enemies, whatever the other rules say.
		if ((self.aoi_type == 5) != (target.aoi_type == 5))
		{
			return ObjCampType.Enemy;
		}

		self = ObjUtils.GetMasterObjData(self);
		target = ObjUtils.GetMasterObjData(target);
		// A self with safe_mode 2 treats everyone except itself as an enemy.
		if (self.wanfa_data != null && self.wanfa_data.safe_mode == 2)
		{
			if (self == target)
			{
				return ObjCampType.Friend;
			}
			return ObjCampType.Enemy;
		}

		// Starts as Enemy. It becomes Friend on equal zhenyin, when either side lacks wanfa_data,
		// or when self's safe_mode is 0 and the target's redname_status is 0.
		ObjCampType result = ObjCampType.Enemy;
		if (self.zhenyin == target.zhenyin)
		{
			result = ObjCampType.Friend;
		}
		else if (self.wanfa_data == null || target.wanfa_data == null)
		{
			result = ObjCampType.Friend;
		}
		else if (self.wanfa_data.safe_mode == 0 && target.wanfa_data.redname_status == 0)
		{
			result = ObjCampType.Friend;
		}

		// Hate turns a Friend result back into Enemy.
		if (result == ObjCampType.Friend && ObjUtils.IsHate(self, target))
		{
			result = ObjCampType.Enemy;
		}

		if (result != ObjCampType.Enemy)
		{
			return result;
		}

		// Enemy results are softened below only when both sides are players or robots.
		if (!ObjUtils.IsPlayerOrRobot(self.aoi_type) || !ObjUtils.IsPlayerOrRobot(target.aoi_type))
		{
			return result;
		}

		if (self.appear != null && target.appear != null)
		{
			RoleAppearData roleAppearData = self.appear as RoleAppearData;
			RoleAppearData roleAppearData2 = target.appear as RoleAppearData;
			// Both sides need the same positive gang_id and the same area_id, so equal gang ids
			// from different areas stay enemies.
			if (roleAppearData.gang_id > 0 && roleAppearData2.gang_id > 0 && roleAppearData.gang_id == roleAppearData2.gang_id && roleAppearData.area_id == roleAppearData2.area_id)
			{
				result = ObjCampType.Friend;
			}
		}

		// A target with no appear data always ends as Friend, even after the gang check.
		if (target.appear == null)
		{
			result = ObjCampType.Friend;
		}
		return result;
	}

	public override void OnClickLeave()
	{
		this.ConfirmLeave();
	}

	private void ConfirmLeave()
	{
		ObjBehaviour objBehaviour = PluginMM.mainRole.GetMainRole();
		// True when there is no main role or the role is alive. A dead role gets a tip and stays
		// in the scene.
		bool flag = objBehaviour == null || !objBehaviour.IsDead;
		if (!flag)
		{
			BaseMM.notice.ShowTip(Lang.GetString(694852), false, false);
			return;
		}
		PluginMM.mainRole.StopAll(true);
		// If a transfer object with sort id 3 is found, auto-play is stopped and the role walks to
		// it instead of leaving at once.
		ObjBehaviour objBehaviour2 = PluginMM.obj.FindTransferBySortId(3);
		if (objBehaviour2 != null)
		{
			bool flag2 = PluginMM.autoPlay.IsScenePlay;
			if (flag2)
			{
				PluginMM.autoPlay.StopScenePlay();
			}
			PluginMM.mainRole.CheckOnHorse(true);
			if (objBehaviour != null)
			{
				objBehaviour.StartMoveTo(objBehaviour2, 0f, false);
			}
		}
		else
		{
			base.OnClickLeave();
		}
	}
}
