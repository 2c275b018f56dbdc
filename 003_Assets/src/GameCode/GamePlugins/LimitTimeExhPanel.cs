/*
 * Shows the reward model for a timed activity, either a dragon, a shenbing weapon or a pet, picked
 * by the activity's res_type. OnInit builds a scene room and two model rooms on child images,
 * OnShow requests fresh data and redraws, and UpdateUI looks up the activity for cur_opeinfo and
 * turns on the matching "click_" part. The shenbing model waits in a task until its root object
 * exists in the scene room, and dragging "bg" spins it. OnTerm destroys the appear object and each
 * room that was created.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using entity;
using mygui2;
using obj;

class LimitTimeExhPanel : MyPanel2, OpeActCommInterface
{
	private OpeActivityCommControl _ope_act_comm_ctrl;
	public OpeActivityCommLogic ope_act_comm_logic;
    public OpeActivityMenu cur_opeinfo;
	public int ope_act_group_id;

    private GuiAppearRoom _room;
	private GuiAppearRoom _room3;
	private GuiSceneRoom _scene_room;
	private ObjAppear _shenbing_appear;
	public int GetOpeActGroupId(){return ope_act_group_id;}
	public LimitTimeExhPanel()
	{
	}
	public LimitTimeExhPanel(int group_id)
	{
		ope_act_group_id = group_id;
	}
	protected override void OnInit()
	{
		var shenbing_body = FindChild("banner", false, true);

		_scene_room = CustomRoom.CreateRoom<GuiSceneRoom>("adbaa");
		_scene_room.SetImage(FindChild<RawImage>("room", false, true));
		_scene_room.LoadScene(BaseApp.local_config.WelfareScene);

		// Each component is added only when absent, so a banner that already has one never gets a
		// second copy.
		var evh = shenbing_body.GetComponent<DragEventHandler>();
		if( evh == null){
			shenbing_body.AddComponent<DragEventHandler>();
		}
		if (shenbing_body.GetComponent<EmptyImage>() == null)
		{
			shenbing_body.AddComponent<EmptyImage>();
		}

        _room = CustomRoom.CreateRoom<GuiAppearRoom>("adbbf");
		_room.SetImage(FindChild<RawImage>("room_1", false, true));
		_room.SetTouchArea(FindChild("banner", false, true));
		_room.ViewType = AppearViewType.All;

		// room_3 is optional; without it init stops here and _room3 stays null, which
		// UpdatePetAppear and OnTerm both check.
		var room3_image = FindChild("room_3", false, false);
		if (room3_image == null)
			return;

        _room3 = CustomRoom.CreateRoom<GuiAppearRoom>("adbbg");
		_room3.SetImage(room3_image.GetComponent<RawImage>());
		_room3.SetTouchArea(FindChild("banner", false, true));
		_room3.ViewType = AppearViewType.All;
	}
	
	protected override void OnShow()
	{
		PluginMM.shenbing.model.SendGetInfo (true);
		PluginMM.ope_act_comm.model.SendGetOpeActivityAll();

		UpdateUI();
	}

	protected override void OnTerm()
	{
		base.OnTerm();

		if (_shenbing_appear != null)
		{
			_shenbing_appear.Destroy(false);
			_shenbing_appear = null;
		}

		if( _room != null)
		{
			_room.Destroy ();
			_room = null;
		}
		if( _room3 != null)
		{
			_room3.Destroy ();
			_room3 = null;
		}
		if (_scene_room != null)
		{
			_scene_room.Destroy();
			_scene_room = null;
		}
	}
	
	protected override void OnHide()
	{
	}
	
	protected override void OnDrag(string id)
	{
		if (!(id == "bg"))
			return;
		if(_shenbing_appear ==null) return;

		var drag_data = _cur_event_data.drag_data;
		var deltaDragRate = drag_data.GetDeltaDragRate();
		// Horizontal drag rate becomes a yaw angle, e.g. a rate of 0.5 gives -90 degrees around
		// the world Y axis.
		var y = - deltaDragRate.x * 180f;
		
		var part_appear = _shenbing_appear.GetPartAppear("root");
		if (part_appear == null) return;
		
		part_appear.transform.Rotate(0, y, 0, Space.World);
    }

    private void OpeActivityBaseUpEvent()
	{
		UpdateUI();
	}

	
	private void UpdateUI()
	{
		// Called from OnShow and OpeActivityBaseUpEvent; it does nothing while the panel is
		// hidden.
		if ( !Visible )
			return;

		var parts_go = FindChild("parts", false, true);
		var ope_info = cur_opeinfo == null ? null : _ope_act_comm_ctrl.model.GetOpeActById(cur_opeinfo.id);
		// With no current activity, or none found for its id, the whole parts group is hidden.
		if ( ope_info == null )
		{
			mygui_ext.SetActiveIfNeed(parts_go, false);
			return;
		}

		mygui_ext.SetActiveIfNeed(parts_go, true);

		var part_dragon = mygui_ext.FindChild(parts_go, "click_1", false, true);
		var part_shenbing = mygui_ext.FindChild(parts_go, "click_3", false, true);
		var part_pet = mygui_ext.FindChild(parts_go, "click_2", false, false);

		// res_type 1 is shenbing, 2 dragon, 3 pet; any other value shows the parts group but
		// leaves each part's state unchanged, and click_2 is toggled only if it exists.
		if ( ope_info.res_type == 2 )
		{
			UpdateDragonAppear(ope_info.res_base_id);
			mygui_ext.SetActiveIfNeed(part_dragon, true);
			mygui_ext.SetActiveIfNeed(part_shenbing, false);
			if ( part_pet != null )
				mygui_ext.SetActiveIfNeed(part_pet, false);
		}

		if ( ope_info.res_type == 1 )
		{
			UpdateShenbingAppear();
			mygui_ext.SetActiveIfNeed(part_dragon, false);
			mygui_ext.SetActiveIfNeed(part_shenbing, true);
			if ( part_pet != null )
				mygui_ext.SetActiveIfNeed(part_pet, false);
		}

		if ( ope_info.res_type == 3 )
		{
			UpdatePetAppear(ope_info.res_base_id);
			mygui_ext.SetActiveIfNeed(part_dragon, false);
			mygui_ext.SetActiveIfNeed(part_shenbing, false);
			if ( part_pet != null )
				mygui_ext.SetActiveIfNeed(part_pet, true);
		}
	}
	
	private void UpdateDragonAppear(int dragon_id)
	{
		// The displayed star id comes from the next star info, not the current one.
		var dragon_base = PluginMM.dragon.model.GetNextDragonStarInfo(dragon_id);
		var appear_data = new DragonAppearData();
		appear_data.SetBaseId(dragon_id);
		appear_data.SetDragonStarID(dragon_base.id);
		_room.SetCameraAdjust(2.6f, -2.5f, 11.91f);
		_room.SetAppearData(appear_data);
		_room.RotateY = 40f;

		StartTask("adbbc", _PlayDragonAttack(dragon_id));
	}

	
	private void UpdatePetAppear(int pet_id)
	{
		if (_room3 == null)
			return;
		_room3.RotateY = 0f;
		var appear_data = new PetAppearData();
		appear_data.SetBaseId(pet_id);
		appear_data.star = 0;
		_room3.SetAppearData(appear_data);
		_room3.SetCameraAdjust(1.33f, -1.43f, 9.62f);
	}

	private void UpdateShenbingAppear()
	{
		int root_id = 0;
		var prof = PluginMM.role.model.role.prof;
		ShenbingBase sb;
		// Without shenbing info the level-1 base is used; otherwise the next level is tried first,
		// then the current level.
		if (PluginMM.shenbing.model.info == null)
		{
			sb = ShenBingModel.FindBase(prof, 1, true);
		}
		else
		{
			sb = ShenBingModel.FindBase(prof, PluginMM.shenbing.model.info.info.level + 1, false);
			if (sb == null)
				sb = ShenBingModel.FindBase(prof, PluginMM.shenbing.model.info.info.level, true);
		}
		root_id = sb.shenbing_equip_id;
		
		EquipBase eb = DB.EquipBaseMap[root_id];
		int partial_id = 0;
		// A non-numeric res_id falls back to a fixed id; the particle id appends "01", e.g. 12345
		// gives 1234501.
		bool isOk = int.TryParse(eb.res_id, out partial_id);
		if (!isOk)
			partial_id = 10023005;

		ItemAppearData item_appear_data = new ItemAppearData();
		item_appear_data.res_id = partial_id;
		item_appear_data.stack_num = 1;
		item_appear_data.item_type = 1;
		item_appear_data.partical_id = partial_id * 100 + 1;
		
		StartTask("adbbd", _WaitShenbingRoot(item_appear_data));
	}

	private  IEnumerator _WaitShenbingRoot(ItemAppearData item_appear_data)
	{
		var name = GetShenbingRootName();
		GameObject root = _scene_room.FindObject (name);
		// Polls with a 100 wait between checks until the profession's root object exists; it keeps
		// waiting while it does not.
		while (root == null)
		{
			yield return 100;
			root = _scene_room.FindObject (name);
		}
		item_appear_data.model_quality = ObjModelQuality.High;
		// Drops any earlier model so repeated UpdateUI calls leave only one.
		if (_shenbing_appear != null)
			_shenbing_appear.Destroy(false);
		_shenbing_appear = ObjUtils.CreateAppear(item_appear_data);
		_shenbing_appear.Init(root, true);
		_shenbing_appear.SetData (item_appear_data, null);
	}
	
	 private string GetShenbingRootName()
	{
		var name = "root5";
		var prof = PluginMM.role.model.role.prof;
		// Professions 1 and 2 get their own root names; every other profession uses "root5".
		if (prof == 2)
		{
			name = "root5_2";
		}
		else if (prof == 1)
		{
			name = "root5_1";
		}
		else
		{
			name = "root5";
		}
		return name ;
	}

	private IEnumerator _PlayDragonAttack(int dragon_id)
	{
		// Waits 1000 before the first roar.
		yield return 1000;

		SimpleEffect effect = null;
		// The leave handler stops whichever effect is currently playing, since the closure reads
		// the latest value of effect, and ends the roar notice.
		Task.SetLeave(delegate
		{
			if( effect != null ) effect.StopNow();
			_room.SendNotice(ObjNotice.OnRoarStop, null);
		});
		
		while (true)
		{
			var dragon_base = PluginMM.dragon.model.GetDragonStarInfo(dragon_id);
			var res_id = dragon_base.res_id;

			// The effect name is res_id times ten plus two, e.g. res_id 345 gives "3452", attached
			// to the body_root bone.
			effect = BaseApp.simpleEffect.AddEffect(res_id * 10 + 2 + "", Vector3.zero, 0, 6, null, _room.GetBone("body_root"), null, false, false);
			_room.SendNotice(ObjNotice.OnRoar, null);
			
			// The integer Random.Range excludes its upper bound, so each roar lasts 8000 to 9999
			// before the effect stops and the loop repeats.
			yield return UnityEngine.Random.Range(8000, 10000);

			effect.StopNow();
			effect = null;
		}
	}
}
