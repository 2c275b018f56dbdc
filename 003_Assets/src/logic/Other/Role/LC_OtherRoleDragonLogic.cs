/*
 * Shows another player's dragons: a selectable list, a 3D preview of the chosen dragon, and its
 * fight capacity, effect bonus and up to four skills. SetGcid stores the player id, and every
 * model lookup uses it, so it must be set before the panel is shown. OnShow clears the selection
 * and calls UpdateUI, which falls back to the first dragon. A toggle change reads the dragon id
 * back out of the selected item's name and redraws. When the preview model changes, a looping task
 * plays a roar effect on the preview room, reading the same selected id and player id as the UI.
 */
using UnityEngine;
using System.Collections.Generic;
using entity;
using mygui2;
using ProtoBuf;
using System;
using UI = UnityEngine.UI;

public class OtherRoleDragonLogic : UILogic
{

	/// <summary>
	/// Only stores the id; the view is not refreshed until UpdateUI runs.
	/// </summary>
	public void SetGcid(ulong gcid)
	{
		_gcid = gcid;
	}

	protected override void OnInit() {
		_model = PluginMM.other_role.model;
		_item_list = FindChild<UI.List>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284280), false);
		_toggle = FindChild<UI.ToggleGroup>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284280), false);
		_base_obj = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(286238), false);
		_upgrade_obj = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(286262), false);
		// The preview renders into the raw image and takes touch input from a separate area. The
		// -45 rotation is applied again in UpdateUI whenever the model changes, so every dragon
		// starts at the same angle.
		_dragon_room = CustomRoom.CreateRoom<GuiAppearRoom>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284352));
		_dragon_room.SetImage(FindChild<UI.RawImage>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284352), false));
		_dragon_room.SetTouchArea(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(243530), false));
		_dragon_room.SetCameraAdjust(0.28f, 0.59f, 3.6f);
		_dragon_room.ViewType = AppearViewType.All;
		_dragon_room.RotateY = -45f;
	}
	protected override void OnTerm() {
		// The UnityEngine.Object bool test is false both for null and for a room the engine has
		// already destroyed. Clearing the field makes a second call return early.
		if (!(bool)(UnityEngine.Object)_dragon_room){
		return;
		}
		_dragon_room.Destroy();
		_dragon_room = null;
	}
	protected override void OnShow() {
		// Zero means "none chosen", so UpdateUI selects the first dragon each time the panel
		// opens.
		_selected_dragon_id = 0;
		SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(286292), true);
		UpdateUI();
	}
	protected override void OnHide() {
	}
	public void UpdateUI() {
		// Calls made while the panel is hidden are ignored, and OnShow redraws later.
		if (!Visible){
			return;
		}
		SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(286326), false);
		_base_obj.SetActive(true);
		_upgrade_obj.SetActive(false);

		List<ChDragon> dragons = _model.GetDragons(_gcid);
		// At least one dragon is required, because dragons[0] below relies on it.
		Assert.AssertTrue(dragons != null && dragons.Count > 0);
		// Each row is filled by OnInitDragon, which names the item so OnChange can recover the
		// dragon id.
		_item_list.UpdateItems(dragons, OnInitDragon, 0);
		if (_selected_dragon_id == 0){
			_selected_dragon_id = dragons[0].id;
		}
		_toggle.SelectItemById(string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284562), _selected_dragon_id));

		// Linear search by id; if the id is not in the list, selected_dragon stays null.
		ChDragon selected_dragon = null;
		foreach (ChDragon d in dragons){
			if (d.id == _selected_dragon_id){
				selected_dragon = d;
				break;
			}
		}

		DragonBase base_info = DB.DragonBaseMap[_selected_dragon_id];
		// The star table is indexed first by effect type, then by the dragon's current star. The
		// nickname and the preview model therefore follow the star level.
		DragonUpStarBase up_star = DB.DragonUpStarDict[base_info.effect_type][selected_dragon.star];
		SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284582), up_star.nick);

		DragonAppearData appear_data = new DragonAppearData();
		appear_data.SetBaseId(_selected_dragon_id);
		appear_data.SetDragonStarID(up_star.id);
		// Comparing resource ids means reselecting a dragon whose model is unchanged neither
		// reloads the preview nor restarts the roar task. A different model replaces the preview,
		// resets the rotation and starts the task under a fixed name.
		if (appear_data.res_id != _dragon_room.GetAppearResID()){
			_dragon_room.SetAppearData(appear_data);
			_dragon_room.RotateY = -45f;
			StartTask(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284612), _PlayRandomAttack());
		}

		_base_obj.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(286586), false);
		_base_obj.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(281012), false);
		_base_obj.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(244528), false);

		GameObject power = _base_obj.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(230506), false);
		power.SetActive(true);
		power.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13556), false).GetComponent<UI.ArtText>().text = selected_dragon.fight_capacity.ToString();

		GameObject left = _base_obj.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(243246), false);
		left.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(286630), false);
		// The bonus comes from the base entry, level and star, and is shown after the effect name.
		int dragon_add = PluginMM.dragon.model.GetDragonAdd(base_info, selected_dragon.level, selected_dragon.star);
		GameObject left_info = left.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(286606), false);
		left_info.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(58032), false);
		left.SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(286740), DragonUtils.GetDragonEffectstr(base_info.effect_type) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(221712) + dragon_add);

		if (selected_dragon == null){
			_base_obj.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(286348), false).SetActive(false);
			return;
		}
		// With no skills the detail block is hidden, and the method returns before the skill slots
		// and the best-skill marker are touched.
		if (selected_dragon.skills == null || selected_dragon.skills.Count <= 0){
			_base_obj.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(286348), false).SetActive(false);
			return;
		}

		GameObject detail = _base_obj.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(286348), false);
		detail.SetActive(true);
		// Only base ids 1 to 4 set a description; any other id leaves the previous text in place.
		switch (base_info.id){
		case 1:
			detail.SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284642), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284668)));
			break;
		case 2:
			detail.SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284642), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284692)));
			break;
		case 3:
			detail.SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284642), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284720)));
			break;
		case 4:
			detail.SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284642), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284748)));
			break;
		}

		// all_best stays true only if all four slots are filled and every skill has is_best equal
		// to 1. For example, a dragon with three skills hides slot 4 and clears the flag.
		bool all_best = true;
		for(int index=1; index<=4; ++index){
			GameObject skill = detail.FindChild(string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284378), index), false);
			if (selected_dragon.skills.Count < index){
				skill.SetActive(false);
				all_best = false;
				continue;
			}
			skill.SetActive(true);
			ChDragonSkill skill_info = selected_dragon.skills[index - 1];
			DragonSkill base_skill = DB.DragonSkillMap[skill_info.id];
			skill.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(222564), false).SetRawImage(base_skill.pic_id);
			// A skill at its max level shows fixed text instead of its level number.
			if (skill_info.level == base_skill.max_level){
				skill.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13566), false).SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284474));
			}
			else{
				skill.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13566), false).SetText(skill_info.level.ToString());
			}
			skill.SetData(skill_info);
			if (base_skill.is_best != 1){
				all_best = false;
			}
		}

		// The marker is looked up from the panel root, not from the detail block. Its icon is the
		// picture of the base entry's full_best_skill_id skill.
		GameObject best_skill = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284322), false);
		best_skill.SetActive(all_best);
		if (!all_best){
			return;
		}
		best_skill.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217378), false).SetRawImage(DB.DragonSkillMap[base_info.full_best_skill_id].pic_id);
	}
	/// <summary>
	/// Called once per list row. The row name is a prefix plus the base id, and OnChange splits
	/// that back into an int.
	/// </summary>
	private void OnInitDragon(GameObject item, ChDragon ch_info) {
		DragonBase info = DB.DragonBaseMap[ch_info.id];
		item.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217364) + info.id;
		item.SetData(info);
		DragonUpStarBase up_star = DB.DragonUpStarDict[info.effect_type][ch_info.star];
		item.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217378), false).SetRawImage(string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217390), up_star.res_id));
		item.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13566), false).SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217412) + ch_info.level);
		GameObject star_node = item.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217422), false);
		// A star of zero or less hides the star badge.
		bool skip_star = ch_info == null || ch_info.star <= 0;
		if (skip_star){
			star_node.SetActive(false);
			return;
		}
		star_node.SetActive(true);
		star_node.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13556), false).SetText(ch_info.star.ToString());
	}
	/// <summary>
	/// The yielded numbers are delay values passed to the task runner, starting with one wait
	/// before the first roar.
	/// </summary>
	private System.Collections.IEnumerator _PlayRandomAttack() {
		SimpleEffect effect = null;
		yield return 1000;
		effect = null;
		// Runs when the task ends, stopping any effect that is playing and sending the roar-stop
		// notice, so an interrupted roar does not keep playing.
		Task.SetLeave(delegate() {
			if (effect != null){
				effect.StopNow();
			}
			_dragon_room.SendNotice(ObjNotice.OnRoarStop, null);
		});
		while (true){
			// With nothing selected, the loop keeps waiting instead of looking anything up.
			if (_selected_dragon_id == 0){
				yield return 1000;
				continue;
			}
			List<ChDragon> dragons = _model.GetDragons(_gcid);
			ChDragon selecting_dragon = null;
			foreach (ChDragon d in dragons){
				if (d.id == _selected_dragon_id){
					selecting_dragon = d;
					break;
				}
			}
			DragonBase selecting_base = DB.DragonBaseMap[_selected_dragon_id];
			DragonUpStarBase up_star = DB.DragonUpStarDict[selecting_base.effect_type][selecting_dragon.star];
			int res_id = up_star.res_id;
			// The effect id is the resource id times ten plus two, e.g. res_id 12 gives "122". The
			// effect is attached to a named bone of the preview model.
			int effect_id = res_id * 10 + 2;
			effect = BaseApp.simpleEffect.AddEffect(effect_id.ToString(), Vector3.zero, 0f, 6f, null, _dragon_room.GetBone(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(285218)), null, false, false);
			_dragon_room.SendNotice(ObjNotice.OnRoar, null);
			// The integer Random.Range excludes its upper bound, so the wait is 8000 to 9999. Each
			// pass then re-reads the selection, so a newly chosen dragon roars next.
			yield return UnityEngine.Random.Range(8000, 10000);
			effect.StopNow();
			effect = null;
		}
	}
	protected override void OnChange(string id) {
		// Only the dragon list's toggle is handled; the selected toggle is read from the group on
		// the list object.
		if (id != JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284794)){
		return;
		}
		UI.Toggle selected = _item_list.gameObject.GetComponent<UI.ToggleGroup>().GetSelectedItem();
		_selected_dragon_id = StringUtils2.SplitInt(selected.gameObject.name, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217364));
		UpdateUI();
	}
	protected override void OnClick(string id) {
		// A single button opens the stamp panel for the same player.
		if (id != JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(286292)){
		return;
		}
		OtherRoleStampPanel.ShowStamp(_gcid);
	}
	private RoleAttribPanel _attrib_panel;
	private GuiAppearRoom _dragon_room;

	private GameObject _base_obj;
	private GameObject _upgrade_obj;
	private OtherRoleModel _model;
	private UI.List _item_list;
	private UI.ToggleGroup _toggle;

	private ulong _gcid;
	/// <summary>
	/// Zero means no dragon is chosen yet; both UpdateUI and the roar loop test for it.
	/// </summary>
	private int _selected_dragon_id;
}
