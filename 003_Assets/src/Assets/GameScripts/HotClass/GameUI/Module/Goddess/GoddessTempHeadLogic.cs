/*
 * Drives a strip of four head toggles (the role and three pet slots) for a goddess temple panel.
 * It shows portraits, locks and red dots, and reports which temple slot is selected. Showing the
 * panel, a level-up, or a user click each refresh the heads or selection and then pass the
 * selected slot's ChTempInfo to a callback. The static cur_selectID keeps the last selection
 * between showings and falls back to the role head when its slot is hidden or locked. Level locks
 * and red dots apply only when RoleGcid is the local player's gcid.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

using entity;
using mygui2;

/// <summary>
/// 女神装备头像logic
/// </summary>
public partial class GoddessTempHeadLogic : UILogic {
	public const string HEAD_NAME_ROLE = "role";
	public const string HEAD_NAME_FIGHTPET = "fightpet";
	public const string HEAD_NAME_INPET = "inpet";
	public const string HEAD_NAME_OUTPET = "outpet";
	/// <summary>
	/// Static, so every instance shares it and it survives after the panel hides; updateHeadList
	/// may reset it to the role head.
	/// </summary>
	public static string cur_selectID = Data.c_key_nor.head_role;
	public Action<ChTempInfo> OnTempHeadDataUpdate;
	public Action OnTempHeadChange;
	public Action<ChTempInfo, bool> OnTempUpLevel;
	public int cur_sortid;
	private GameObject   m_headlistGo;
	public ulong RoleGcid;

	/// <summary>
	/// Set by updateHeadList before any updateRedflag call, and required to be true for the upgrade
	/// red dot.
	/// </summary>
	public bool tempuplevelRedFlag = false;
	/// <summary>
	/// The selection highlight; it is stopped before a new one plays, so only one highlight exists
	/// at a time.
	/// </summary>
	private SimpleEffect lasteffect = null;

	/// <summary>
	/// Refreshes the heads and selection, then passes the selected slot's info and the levelup flag
	/// to OnTempUpLevel.
	/// </summary>
	private void TempLevelUp(bool levelup) {
		if ( Visible == false ){
			return;
		}

		// updateHeadList must run first because it fixes the toggle selection that
		// updateSelectItem reads.
		updateHeadList();
		ChTempInfo data = updateSelectItem();
		if ( OnTempUpLevel == null ){
			return;
		}
		OnTempUpLevel(data, levelup);
	}

	protected override void OnInit() {

		m_headlistGo = FindChild(Data.c_key_nor.head_list_go);
	}

	protected override void OnShow() {
		updateview();
	}
	private void updateview() {

		if ( Visible == false ){ return; }
		updateHeadList();
		ChTempInfo data = updateSelectItem();

		if ( OnTempHeadDataUpdate == null ){ return; }
		
		OnTempHeadDataUpdate(data);
	}

	/// <summary>
	/// 更改头像列表
	/// </summary>
	private void updateHeadList() {
		// RoleGcid is re-read on every refresh, so the strip can show a character other than the
		// local player.
		RoleGcid = ObjUtils.GetGcid(GetRootLogic());
		tempuplevelRedFlag = false;
		Character chr = PluginMM.other_role.model.GetCharacter(RoleGcid, false);
		// With no character, nothing is refreshed and the toggle selection stays as it was.
		if ( chr == null ){ return; }

		//女神装备头像红点 开始
		if ( PluginMM.func_open.IsFuncOpen(229) ){
			List<ChTempInfo> temp_list = PluginMM.goddess.model.templeList;
			for ( int i = 0; i < temp_list.Count; ++ i ){
				if ( temp_list[i].placeid == GoddessPlace.NullPlace ){
					tempuplevelRedFlag = true;
					break;
				}
			}
		}
		Log.LogInfo(Data.c_key_nor.log_tempup_red,tempuplevelRedFlag);
		//女神装备头像红点 结束

		string face_path = PluginMM.role.model.GetHeadPath(chr.head_id, chr.prof, chr.gender);
		GameObject role_headgo = mygui_ext.FindChild(m_headlistGo, Data.c_key_nor.head_role);
		mygui_ext.SetRawImage(mygui_ext.FindChild(role_headgo, "faceimg"), face_path);
		updateRedflag(role_headgo.name,GoddessPlace.RolePlace);

		// Pet index 0 fills the fight slot, 1 the inner slot and 2 the outer slot. For example,
		// with 2 pets the outer head is hidden.
		List<ChPet> pets = PluginMM.pet.model.GetHetiAndFightCPet(RoleGcid, false);
		GameObject fightpet_go = mygui_ext.FindChild(m_headlistGo, Data.c_key_nor.head_add);
		GameObject outpet_go = mygui_ext.FindChild(m_headlistGo, Data.c_key_nor.head_outpet);
		GameObject inpet_go = mygui_ext.FindChild(m_headlistGo, Data.c_key_nor.head_in);
		int pet_number = pets.Count;

		// updateHead returns false for a hidden or locked head; if the saved selection points at
		// it, the selection moves to the role head. 101 to 103 are the function ids whose level
		// limit gates each slot.
		bool red_status = updateHead(fightpet_go, pet_number >= 1, pet_number >= 1 ? pets[0] : null, GoddessPlace.FightPlace, 101);
		if ( red_status == false && cur_selectID == Data.c_key_nor.head_add ){
			cur_selectID = Data.c_key_nor.head_role;
		}

		red_status = updateHead(inpet_go, pet_number >= 2, pet_number >= 2 ? pets[1] : null, GoddessPlace.InPlace, 102);
		if ( red_status == false && cur_selectID == Data.c_key_nor.head_in ){
			cur_selectID = Data.c_key_nor.head_role;
		}

		red_status = updateHead(outpet_go, pet_number >= 3, pet_number >= 3 ? pets[2] : null, GoddessPlace.OutPlace, 103);
		if ( red_status == false && cur_selectID == Data.c_key_nor.head_outpet ){
			cur_selectID = Data.c_key_nor.head_role;
		}

		ToggleGroup toggle_group = m_headlistGo.GetComponent<ToggleGroup>();
		toggle_group.SelectItemById(cur_selectID);

		if ( lasteffect != null ){
			lasteffect.StopNow();
		}
		lasteffect = PlayEffect(Data.c_key_nor.ef_selecthead
			, toggle_group.GetSelectedItem().gameObject, Vector2.zero, 0, -5);
	}

	/// <summary>
	/// True if any shengqi entry has red_flag set; a null or empty list gives false.
	/// </summary>
	private bool have_shengqi_redflag(ChTempInfo tempinfo) {

		bool has_shengqi_red = false;
		if ( tempinfo.shengqi_list != null ){
			for ( int i = 0; i < tempinfo.shengqi_list.Count; ++ i ){
				if ( tempinfo.shengqi_list[i].red_flag ){
					has_shengqi_red = true;
					break;
				}
			}
		}

		return has_shengqi_red;
	}

	/// <summary>
	/// 更新红标信息
	/// </summary>
	private void updateRedflag(string itemname, int templace, bool openFlag = true) {
		GoddessModel goddessData = PluginMM.goddess.model;
		ChTempInfo tempinfo = goddessData.GetTempleInfoByPlace(templace);
		// Both dots are cleared first so stale ones vanish, even when the method returns before
		// re-adding them.
		RemoveFlag(Data.c_key_nor.req_tempshengqi_red + itemname);
		RemoveFlag(Data.c_key_nor.req_tempup_red + itemname);

		var isPlayerSelf = RoleGcid == PluginMM.role.model.mr_gcid;
		if ( !isPlayerSelf ){ return; }
		if ( tempinfo == null || !openFlag ){ return; }

		PackGoddess.Believe believelevel = goddessData.BelieveList.Find(deb => deb.sort_id == tempinfo.placeid); 

		var flag = true;
		// The do/while(false) block is an early-exit chain. The upgrade dot needs four things: no
		// redflag or shengqi_redflag on the temple, tempuplevelRedFlag set, a Believe entry whose
		// sort_id equals placeid, and a level below max_level. For example, with max_level 5,
		// level 4 shows the dot and level 5 does not.
		do
		{
			if(tempinfo.redflag || tempinfo.shengqi_redflag) { flag = false; break; }
			if(!tempuplevelRedFlag) { flag = false; break; }
			if(believelevel == null) { flag = false; break; }
			var lvl = believelevel.level;
			if (!(lvl < goddessData.tempup_conf.max_level)) { flag = false; break; }

		} while (false);

		if(flag) {
			AddFlag(Data.c_key_nor.req_tempup_red + itemname, mygui2.FlagType.RedDot, null, false, -3f, -17f);
		}

		// The shengqi dot is decided independently of the upgrade checks above.
		if(have_shengqi_redflag(tempinfo)) {
			AddFlag(Data.c_key_nor.req_tempshengqi_red + itemname, mygui2.FlagType.RedDot, null, false, -3f, -17f);
		}
	}

	private void SetPetItemData(GameObject go_item, ChPet ch_pet) {
		mygui_ext.SetData(go_item, ch_pet);
		PetUIExt.SetPetBoxUI(go_item, ch_pet);
	}

	private bool updateHead(GameObject headGo, bool show, ChPet petinfo, int templace, int openfunid) {
		headGo.SetActive(show);

		bool is_role = RoleGcid == PluginMM.role.model.mr_gcid;
		// For other players' characters, a pet head's usability depends only on whether the pet
		// exists; there are no level locks or red dots.
		if ( ! is_role ){
			if ( show ){
				SetPetItemData(mygui_ext.FindChild(headGo, Data.c_key_nor.head_pet), petinfo);
			}
			return show;
		}

		if ( show == false ){
			return false;
		}

		SetPetItemData(mygui_ext.FindChild(headGo, Data.c_key_nor.head_pet), petinfo);

		int openpetlevel = PluginMM.func_open.GetLevelLimit(openfunid);
		int rolelevel = PluginMM.role.model.role.level;

		// For example, with openpetlevel 30 and rolelevel 25, the head is locked, its toggle is
		// disabled, and its text shows the pet_level prefix followed by 30.
		if ( rolelevel >= openpetlevel ){
			UnityEngine.ugui_ext.SetGrayAll(headGo, false, true, false);
			updateRedflag(headGo.name, templace, true);
			headGo.GetComponent<Toggle>().interactable = true;
			return true;
		}

		updateRedflag(headGo.name, templace, false);
		headGo.GetComponent<Toggle>().interactable = false;
		mygui_ext.FindChild(headGo, Data.c_key_nor.img_lock).SetActive(false);
		mygui_ext.SetText(mygui_ext.FindChild(headGo, Data.c_key_nor.text_shownum),
		                  openpetlevel  > 1? Data.c_key_nor.pet_level + openpetlevel : "");
		mygui_ext.SetActive(headGo, Data.c_key_nor.text_shownum, true, false);
		mygui_ext.SetActive(headGo, Data.c_key_nor.img_select, false, false);
		mygui_ext.SetActive(headGo, Data.c_key_nor.go_lock, true, false);
		PetUIExt.SetPetBorderByQuality(mygui_ext.FindChild<Image>(headGo, Data.c_key_nor.img_frame), 0);
		mygui_ext.SetActive(headGo, Data.c_key_nor.img_head, false, true);
		return false;
	}

	/// <summary>
	/// 更新选择中的数据
	/// </summary>
	private ChTempInfo updateSelectItem() {
		// The selected toggle's name picks the slot and sets cur_sortid. An unmatched name returns
		// null and leaves cur_sortid unchanged.
		GameObject dst_go = m_headlistGo.GetComponent<ToggleGroup>().GetSelectedItem().gameObject;
		ChTempInfo tempinfo = null;

		if ( dst_go.name == Data.c_key_nor.head_role ){

			cur_sortid = GoddessPlace.RolePlace;
			tempinfo = PluginMM.goddess.model.GetRoleTempInfo(GoddessPlace.RolePlace, RoleGcid);

		}else if ( dst_go.name == Data.c_key_nor.head_in ){

			cur_sortid = GoddessPlace.InPlace;
			tempinfo = PluginMM.goddess.model.GetRoleTempInfo(GoddessPlace.InPlace, RoleGcid);

		}else if ( dst_go.name == Data.c_key_nor.head_outpet ){

			cur_sortid = GoddessPlace.OutPlace;
			tempinfo = PluginMM.goddess.model.GetRoleTempInfo(GoddessPlace.OutPlace, RoleGcid);

		}else if ( dst_go.name == Data.c_key_nor.head_add ){

			cur_sortid = GoddessPlace.FightPlace;
			tempinfo = PluginMM.goddess.model.GetRoleTempInfo(GoddessPlace.FightPlace, RoleGcid);

		}

		return tempinfo;
	}

	protected override void OnChange(string id) {
		// Only the head list's changes are handled here. The selection is saved to the static id,
		// the highlight moves, and then data-update fires before head-change.
		if ( id != Data.c_key_nor.head_list_go ){ return; }
		ToggleGroup toggle_group = _cur_sender.GetComponent<ToggleGroup>();
		cur_selectID = toggle_group.GetSelectedItemId();
		GameObject select_go = toggle_group.GetFirstSelected().gameObject;
		if ( lasteffect != null ){
			lasteffect.StopNow();
		}
		lasteffect = PlayEffect(Data.c_key_nor.ef_selecthead
                	, select_go, Vector2.zero, 0, -5);
		ChTempInfo tempinfo = updateSelectItem();
		if ( OnTempHeadDataUpdate != null ){
			OnTempHeadDataUpdate(tempinfo);
		}
		if ( OnTempHeadChange != null ){
			OnTempHeadChange();
		}
	}
}
