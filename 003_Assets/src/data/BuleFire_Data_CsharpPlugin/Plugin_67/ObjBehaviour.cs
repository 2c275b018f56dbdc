/*
 * Fills the floating head display of a scene object. Each object kind (equipment-based spirit,
 * goddess, collection, player or pet) gets its nick text from a database row or ObjUtils, plus a
 * nick color picked from a quality value, and both are pushed into _headinfo. The player path also
 * sets red-name, safe-mode or play-mode icon, task state, blessing, two text titles, badge and
 * title; a temporary title from the scene behavior is set after the regular one. Health-bar
 * methods store the result of NeedShowHpBar in _hp_bar_visable_logic, which then gates whether
 * UpdateHead_Notice forwards health changes to the current scene behavior.
 */
using UnityEngine;
using entity;
public partial class ObjBehaviour : MonoBehaviour
{
	private void UpdateHead_Nick_Spirit()
	{
		// Indexing the map throws if base_id has no row. Qualities pair up (1–2, 3–4, 5–6, 7–8,
		// 9–10) to share a color, and any other value keeps white.
		EquipBase equipBase = DB.EquipBaseMap[this.Data.base_id];
		string text = equipBase.title;
		this.SetNick(text);
		Color head_nick_color = Color.white;
		switch (equipBase.quality)
		{
		case 9:
		case 10:
			head_nick_color = ColorDefs.HeadPetColorRed;
			break;
		case 3:
		case 4:
			head_nick_color = ColorDefs.HeadPetColorBlue;
			break;
		case 5:
		case 6:
			head_nick_color = ColorDefs.HeadPetColorPuple;
			break;
		case 7:
		case 8:
			head_nick_color = ColorDefs.HeadPetColorGold;
			break;
		case 1:
		case 2:
			head_nick_color = ColorDefs.HeadPetColorGreen;
			break;
		}
		this._headinfo.SetNickColor(head_nick_color);
	}
	private void UpdateHead_Nick_Nvshen()
	{
		GoddessBase goddessBase = DB.GoddessBaseMap[this.Data.base_id];
		// The cast result is read without a null check, so this path relies on appear being
		// NvshenAppearData.
		NvshenAppearData nvshenAppearData = this.Data.appear as NvshenAppearData;
		// A level of zero or below shows the bare goddess nick; a level above zero formats the
		// nick and level into one string.
		bool flag = nvshenAppearData.nvshen_level <= 0;
		string text = (!flag ? string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(432604), goddessBase.goddess_nick, nvshenAppearData.nvshen_level) : goddessBase.goddess_nick);
		this.SetNick(text);
		Color head_nick_color = Color.white;
		// Only qualities 3, 4 and 5 get a color; any other quality stays white.
		switch (goddessBase.quality)
		{
		case 4:
			head_nick_color = ColorDefs.HeadPetColorGold;
			break;
		case 5:
			head_nick_color = ColorDefs.HeadPetColorRed;
			break;
		case 3:
			head_nick_color = ColorDefs.HeadPetColorPuple;
			break;
		}
		this._headinfo.SetNickColor(head_nick_color);
	}
	private void UpdateHead_Nick_Collection()
	{
		this.SetNick(ObjUtils.GetHeadInfoNick(this._data));
		Color white = Color.white;
		this._headinfo.SetNickColor(white);
	}
	private void UpdateHead_Nick_Player()
	{
		bool flag = false;
		RoleAppearData roleAppearData = this.Data.appear as RoleAppearData;
		// flag marks a hidden appearance on a role whose vip is below 7; later it makes the title
		// be set to 0 instead of the role's own title.
		if (!this.IsAppearVisible && roleAppearData != null && roleAppearData.vip < 7)
		{
			flag = true;
		}
		HeadInfoConfig headInfoConfig = this.GetHeadInfoConfig(this);
		string text = ObjUtils.GetHeadInfoNick(this._data);
		// Without wanfa_data the plain SetNick path is used. With it, the nick goes straight to
		// _headinfo, _show_head_nick is forced true, and the red-name score and status are shown.
		if (this.Data.wanfa_data == null)
		{
			this.SetNick(text);
		}
		else
		{
			this._show_head_nick = true;
			this._headinfo.SetNick(text);
			this._headinfo.SetRedNameDot(this.Data.wanfa_data.score);
			this._headinfo.SetRedNameState(this.Data.wanfa_data.redname_status);
			// Scenes that show safe mode get the object's safe_mode value. Otherwise -1 is passed
			// and the scene's wanfa icon is shown instead.
			if (PluginMM.scene.CurrentBehavior.ShowSafeMode())
			{
				this._headinfo.SetSafeMode(this.Data.wanfa_data.safe_mode);
			}
			else
			{
				this._headinfo.SetSafeMode(-1);
				string text3 = PluginMM.scene.CurrentBehavior.GetWanfaIcon(this);
				this._headinfo.SetWanfaIcon(text3);
			}
		}
		this._headinfo.SetTaskState(_scene_behavior.GetPlayerHeadState(this));
		Color white = Color.white;
		// Color priority is own role, then main-role enemy (red), then team member (green), else
		// white; the same color also tints both text titles.
		if (this.IsMainRole)
		{
			white = ColorDefs.HeadColorOwn;
		}
		else if (ObjUtils.IsMainRoleEnemy(this))
		{
			white = Color.red;
		}
		else if (ObjUtils.IsMainRoleTeamMember(this))
		{
			white = Color.green;
		}
		this._headinfo.SetNickColor(white);
		this._headinfo.setBless(roleAppearData != null && roleAppearData.has_zhufu == 1);
		if (roleAppearData == null || string.IsNullOrEmpty(roleAppearData.lover_nick))
		{
			this._headinfo.SetTextTitle1(null, white);
		}
		else
		{
			this._headinfo.SetTextTitle1(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(432626), new object[]
			{
				roleAppearData.lover_nick
			}), white);
		}
		string text2 = _scene_behavior.GetObjCampTitle(this);
		if (string.IsNullOrEmpty(text2))
		{
			this._headinfo.SetTextTitle2(null, white);
		}
		else
		{
			this._headinfo.SetTextTitle2(text2, white);
		}
		// In scene 120002 any role gets one fixed badge resource. Elsewhere a gang_badge of 0 or
		// below clears the badge; otherwise the badge is looked up in GangBadgeMap, with
		// gang_is_vip == 1 as the second flag.
		if (PluginMM.scene.model.scene_id == 120002)
		{
			if (roleAppearData == null)
			{
				this._headinfo.SetBadge(null, false);
			}
			else
			{
				this._headinfo.SetBadge(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(432662), false);
			}
		}
		else if (roleAppearData == null || roleAppearData.gang_badge <= 0)
		{
			this._headinfo.SetBadge(null, false);
		}
		else
		{
			this._headinfo.SetBadge(DB.GangBadgeMap[(int)roleAppearData.gang_badge].res_id, roleAppearData.gang_is_vip == 1);
		}
		bool flag2;
		// When the config flag for self or other is not 1, SetTitle is not called here at all.
		if (this.IsMainRole)
		{
			flag2 = (headInfoConfig.self_title == 1);
		}
		else
		{
			flag2 = (headInfoConfig.other_title == 1);
		}
		if (flag2)
		{
			if (flag)
			{
				this._headinfo.SetTitle(0, 0, 0);
			}
			else if (roleAppearData != null)
			{
				this._headinfo.SetTitle(roleAppearData.title, 0, 0);
			}
		}
		int num = 0;
		// HasTmpTitle is checked regardless of the config flag, and its title is applied after the
		// regular one.
		if (_scene_behavior.HasTmpTitle(this, out num))
		{
			this.SetTmpTitle(num);
		}
	}
	private void UpdateHead_State()
	{
		if (this._headinfo != null)
		{
			this._headinfo.SetHeadState(this._head_state);
		}
	}
	public void SetTmpTitle(int title_id)
	{
		// Returns quietly when the head info has not been created yet.
		bool flag = (this._headinfo == null);
		if (flag)
		{
			return;
		}
		this._headinfo.SetTitle(title_id, 0, 0);
	}
	private void UpdateHead_Nick_Pet()
	{
		HeadInfoConfig headInfoConfig = this.GetHeadInfoConfig(this);
		bool flag;
		// The pet's nick is shown only when the matching config flag equals 1; otherwise nothing,
		// not even the color, is set.
		if (this.IsMainRolePet)
		{
			flag = (headInfoConfig.self_pet_nick == 1);
		}
		else
		{
			flag = (headInfoConfig.other_pet_nick == 1);
		}
		if (!flag)
		{
			return;
		}
		string text = ObjUtils.GetHeadInfoNick(this._data);
		PetAppearData petAppearData = this.Data.appear as PetAppearData;
		// A pet with PetAppearData shows its star count next to the nick.
		if (petAppearData == null)
		{
			this.SetNick(text);
		}
		else
		{
			this._show_head_nick = true;
			this._headinfo.SetNickAndStar(text, petAppearData.star);
		}
		Color white = Color.white;
		PetBase petBase = DB.PetBaseMap[this.Data.base_id];
		// Qualities 1 to 4 map one-to-one to green, blue, purple and gold; any other quality stays
		// white.
		switch (petBase.quality)
		{
		case 1:
			white = ColorDefs.HeadPetColorGreen;
			break;
		case 2:
			white = ColorDefs.HeadPetColorBlue;
			break;
		case 3:
			white = ColorDefs.HeadPetColorPuple;
			break;
		case 4:
			white = ColorDefs.HeadPetColorGold;
			break;
		}
		this._headinfo.SetNickColor(white);
	}
	private void UpdateHead_Nick_Beast()
	{
	}
	private void UpdateHead_HpBar()
	{
		if (!(this._headinfo == null))
		{
			// Visibility is refreshed first so the notice below reads the current
			// _hp_bar_visable_logic.
			this.CheckHpBarVisable();
			this.UpdateHead_Notice(ObjNotice.ChangeXXp);
		}
	}
	private void UpdateHead_Notice(ObjNotice notice)
	{
		if (this._hp_bar_visable_logic && !(this._headinfo == null) && notice == ObjNotice.ChangeXXp && !(this._appear == null))
		{
			PluginMM.scene.CurrentBehavior.OnHpBarValueChange(this);
		}
	}
	private void CheckHpBarVisable()
	{
		if (this._headinfo == null)
		{
			return;
		}
		// Non-fighter objects return early and leave _hp_bar_visable_logic at its previous value.
		bool flag = this.Data.appear as FighterAppearData != null;
		if (!flag)
		{
			return;
		}
		// When true, the scene behavior styles the bar; when false, the bar is hidden.
		this._hp_bar_visable_logic = this.NeedShowHpBar();
		if (this._hp_bar_visable_logic)
		{
			PluginMM.scene.CurrentBehavior.SetHpBarStyle(this);
		}
		else
		{
			this._headinfo.HideHp();
		}
	}
	private void ShowHpBar()
	{
	}
}
