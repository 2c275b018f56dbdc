#if PLUGIN

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

internal partial class GangWarControl : SceneBehavior
{
	public GangWarModel model;

	private GangWarTaskPanel _task_bar;
	private GangWarResultPanel _result_panel;
	private GangWarSetTimePanel _set_time_panel;

	private bool _played_effect;
	private bool _is_end;

	public override void OnAppInit()
	{
		PluginMM.scene.RegisterBehavior(entity.SceneDefs.SCENE_SORT_ID_GANG_WAR, this);
		model.EventResultUpdate += HandleEventResultUpdate;
		model.EventTaskInfoUpdate += HandleEventTaskInfoUpdate;
	}

	public override void EnterScene()
	{
		_is_end = false;
	}

	public override void LeaveScene()
	{
		model.Clear();
		_task_bar = null;
        _played_effect = false;
    }

	public override MainUIMode GetMainUIMode()
	{
		return MainUIMode.Empire;
	}

	public override string GetObjCampTitle(ObjBehaviour obj)
	{
		return ObjUtils.GetHeadInfoGangTitle(obj.Data);
	}

	public override MainButtonMode GetMainButtonMode()
	{
		return MainButtonMode.Leave | MainButtonMode.Team | MainButtonMode.Bag;
	}

    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        ObjCampType camp = ObjCampType.Enemy;

        bool isSameCamp = self.zhenyin == target.zhenyin;
        if (isSameCamp)
        {
            camp = ObjCampType.Friend;
        }
        else
        {
            camp = ObjCampType.Enemy;
        }

        return camp;
    }

	public override void OnClickLeave()
	{
		string title = "";
		string content = Lang.GetString("90008");
		CommonMessagePanel.ShowYesNo(title, content, delegate()
		{
			PluginMM.scene.LeaveCurrentBehaviour();
		});
	}

	public override ScenePlayInfo GetScenePlayInfo()
	{
		ScenePlayInfo scenePlayInfo = new ScenePlayInfo();
		scenePlayInfo.type = ScenePlayType.Custom;

		return scenePlayInfo;
	}

	public override IEnumerator ScenePlay()
	{
		if (_is_end)
		{
			yield break;
		}

		ObjBehaviour objBehaviour = PluginMM.mainRole.GetMainRole();
		if (objBehaviour == null || objBehaviour.IsDead)
		{
			yield break;
		}

		if (model.CurWarID == 0)
		{
			yield break;
		}

		entity.GangWar gangWar = DB.GangWarMap[model.CurWarID];

		Vector2? targetPos = null;
		if (gangWar.game_type == 1)
		{
			if (model.GoddessInfo != null && model.GoddessInfo.godds != null && model.GoddessInfo.godds.Count > 0)
			{
				PackGarnetor.pos position = model.GoddessInfo.godds[0].curpos;
				targetPos = new Vector2?(new Vector2(position.x, position.y));
			}
		}
		else if (gangWar.game_type == 2)
		{
			if (model.MonsterInfo != null && model.MonsterInfo.monsters != null && model.MonsterInfo.monsters.Count > 0)
			{
				PackGarnetor.pos position = model.MonsterInfo.monsters[0].curpos;
				targetPos = new Vector2?(new Vector2(position.x, position.y));
			}
		}

		objBehaviour.StartKillAllEnemy(null, targetPos);

		do
		{
			yield return 100;
		}
		while (!objBehaviour.IsIdle && !objBehaviour.IsDead);
	}

	private void HandleEventResultUpdate()
	{
		_is_end = true;

		if (PluginMM.mainRole.GetMainRole() != null)
		{
			PluginMM.mainRole.GetMainRole().StopNow();
		}

		ShowPanel<GangWarResultPanel>(ref _result_panel, true);
	}

	private void HandleEventTaskInfoUpdate()
	{
        if (model.CurWarID == 0)
        {
            return;
        }

        var played = _played_effect;
        if (!played)
        {
            entity.GangWar gangWar = DB.GangWarMap[model.CurWarID];

            if (gangWar.game_type == 1)
            {
                PluginMM.mainui.PlayEffect(GangWarEffectName.KilledTitle, 0f);
            }
            else
            {
                PluginMM.mainui.PlayEffect(GangWarEffectName.NextWave, 0f);
            }

            _played_effect = true;
        }

        if (_task_bar == null)
        {
            ShowPanel<GangWarTaskPanel>(ref _task_bar, true);
        }
    }

	public void ShowSetTimePanel()
	{
        ShowPanel<GangWarSetTimePanel>(ref _set_time_panel, true);
    }
}

#endif
