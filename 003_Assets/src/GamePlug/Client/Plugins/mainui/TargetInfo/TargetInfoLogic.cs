/*
 * Shows a panel describing the main role's current target and lets a click toggle target locking.
 * OnInit finds the role, boss and other panels and subscribes to target and lock-target change
 * events, which OnTerm removes again. UpdateUI sorts the target into one of three kinds and shows
 * only that panel. It dims the panel when the live object or appearance data is missing, and
 * otherwise fills it through the matching Update_ method. It then refreshes the lock button
 * sprite. _cur_type and _cur_go are shared by UpdateUI, UpdateLockTarget, GetLockButton and
 * OnClick, and only UpdateUI sets them.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace mainui
{
	internal class TargetInfoLogic : mygui2.UILogic
	{
		private enum TargetType
		{
			None,
			Role,
			Boss,
			Other
		}

		private GameObject _go_role;

		private GameObject _go_boss;

		private GameObject _go_other;

		/// <summary>
		/// Set together in UpdateUI: None pairs with null, and each other kind pairs with its own
		/// panel.
		/// </summary>
		private TargetInfoLogic.TargetType _cur_type;

		private GameObject _cur_go;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnInit()
		{
			this._go_role = base.FindChild("bg_role", false, true);
			this._go_boss = base.FindChild("bg_boss", false, true);
			this._go_other = base.FindChild("bg_other", false, true);
			// These two role-panel children are hidden once at init, and Update_Role never turns
			// them back on.
			mygui_ext.SetActive(this._go_role, "child_a", false, true);
			mygui_ext.SetActive(this._go_role, "child_b", false, true);
			// These subscriptions must stay paired with the removals in OnTerm, or the handlers
			// remain attached after the panel ends.
			PluginMM.mainRole.TargetChangeEvent += this.UpdateUI;
			PluginMM.mainRole.LockTargetChangeEvent += this.UpdateLockTarget;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnTerm()
		{
			PluginMM.mainRole.TargetChangeEvent -= this.UpdateUI;
			PluginMM.mainRole.LockTargetChangeEvent -= this.UpdateLockTarget;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnShow()
		{
			// UpdateUI does nothing while hidden, so target changes made during that time are only
			// drawn here.
			this.UpdateUI();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnClick(string id)
		{
			// A click toggles the lock only when the last update found a target; with None it is
			// ignored.
			bool flag = this._cur_type != TargetInfoLogic.TargetType.None;
			if (!flag)
			{
				return;
			}
			PluginMM.mainRole.LockTarget = !PluginMM.mainRole.LockTarget;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateUI()
		{
			// While hidden, the previous _cur_type and _cur_go are left untouched.
			bool flag = !base.Visible;
			if (flag)
			{
				return;
			}
			this._cur_type = TargetInfoLogic.TargetType.None;
			this._cur_go = null;
			ObjData mainRoleTargetData = PluginMM.mainRole.GetMainRoleTargetData();
			bool flag2 = mainRoleTargetData == null;
			if (!flag2)
			{
				// aoi_type 1 or 3 selects the role panel; otherwise a monster goes to the boss
				// panel and anything else to the other panel.
				bool flag3 = mainRoleTargetData.aoi_type == 1 || mainRoleTargetData.aoi_type == 3;
				if (flag3)
				{
					this._cur_type = TargetInfoLogic.TargetType.Role;
					this._cur_go = this._go_role;
				}
				else
				{
					bool flag4 = ObjUtils.IsMonster(mainRoleTargetData);
					if (flag4)
					{
						this._cur_type = TargetInfoLogic.TargetType.Boss;
						this._cur_go = this._go_boss;
					}
					else
					{
						this._cur_type = TargetInfoLogic.TargetType.Other;
						this._cur_go = this._go_other;
					}
				}
			}
			// All three panels are set each time, so at most one is shown; with None all are
			// hidden and the method returns before any CanvasGroup is touched.
			mygui_ext.SetActiveIfNeed(this._go_role, this._cur_type == TargetInfoLogic.TargetType.Role);
			mygui_ext.SetActiveIfNeed(this._go_boss, this._cur_type == TargetInfoLogic.TargetType.Boss);
			mygui_ext.SetActiveIfNeed(this._go_other, this._cur_type == TargetInfoLogic.TargetType.Other);
			flag2 = (this._cur_type == TargetInfoLogic.TargetType.None);
			if (flag2)
			{
				return;
			}
			ObjBehaviour @object = PluginMM.obj.GetObject(mainRoleTargetData.aoi_id, false);
			ObjAppearData appear = mainRoleTargetData.appear;
			CanvasGroup component = this._cur_go.GetComponent<CanvasGroup>();
			// If no live object is found or the appearance data is null, the panel stays shown at
			// half alpha and non-interactable, and its old contents are kept.
			bool flag5 = @object != null && appear != null;
			if (flag5)
			{
				component.alpha = 1f;
				component.interactable = true;
				if (this._cur_type == TargetInfoLogic.TargetType.Role)
				{
					this.Update_Role(this._cur_go, mainRoleTargetData);
				}
				else if (this._cur_type == TargetInfoLogic.TargetType.Boss)
				{
					this.Update_Boss(this._cur_go, mainRoleTargetData);
				}
				else if (this._cur_type == TargetInfoLogic.TargetType.Other)
				{
					this.Update_Other(this._cur_go, mainRoleTargetData);
				}
			}
			else
			{
				component.alpha = 0.5f;
				component.interactable = false;
			}
			// Runs last so the lock sprite lands on the panel just chosen.
			this.UpdateLockTarget();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Update_Boss(GameObject go, ObjData data)
		{
			MonsterAppearData monsterAppearData = data.appear as MonsterAppearData;
			bool flag = monsterAppearData == null;
			if (!flag)
			{
				string monsterHeadIcon = ObjUtils.GetMonsterHeadIcon(monsterAppearData.monster_base);
				mygui_ext.SetRawImage(go, "icon_header", monsterHeadIcon);
				mygui_ext.SetText(go, "nick", monsterAppearData.nick);
				float hpInfo = data.GetUIHpInfo();
				int hp_bar_num = DB.MonsterBaseMap[data.base_id].hp_bar_num;
				hpInfo = Mathf.Clamp01(hpInfo);
				bool flag2 = hp_bar_num >= 1;
				if (!flag2)
				{
					hp_bar_num = 1;
				}
				// The clamped ratio is scaled by the bar count, with a count below 1 treated as 1;
				// for example, 5 bars at 0.33 gives 1.65, which goes to the bar, and the text
				// shows "--2" after CeilToInt.
				float num = Mathf.Lerp(0f, (float)hp_bar_num, hpInfo);
				HpBarBehaviour hpBarBehaviour = mygui_ext.FindChild<HpBarBehaviour>(go, "HpBar", false, true);
				hpBarBehaviour.SetValue(data.aoi_id, num);
				mygui_ext.SetText(go, "txt_lv", data.GetUIHpText());
				int num2 = Mathf.CeilToInt(num);
				mygui_ext.SetText(go, "hp", "--" + num2);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Update_Other(GameObject go, ObjData data)
		{
			ObjAppearData appear = data.appear;
			bool flag = appear == null;
			if (!flag)
			{
				// Unlike Update_Boss, this uses the head icon for a null monster base and passes
				// the raw HP ratio without clamping or scaling.
				string monsterHeadIcon = ObjUtils.GetMonsterHeadIcon(null);
				mygui_ext.SetRawImage(go, "icon_header", monsterHeadIcon);
				mygui_ext.SetText(go, "nick", appear.nick);
				HpBarBehaviour hpBarBehaviour = mygui_ext.FindChild<HpBarBehaviour>(go, "HpBar", false, true);
				hpBarBehaviour.SetValue(data.aoi_id, data.GetUIHpInfo());
				mygui_ext.SetText(go, "txt_lv", data.GetUIHpText());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Update_Role(GameObject go, ObjData data)
		{
			RoleAppearData roleAppearData = data.appear as RoleAppearData;
			bool flag = roleAppearData == null;
			if (!flag)
			{
				// The head path is built from head_pic_id, prof and gender; bg2 is then hidden on
				// every refresh.
				string headPath = PluginMM.role.model.GetHeadPath(roleAppearData.head_pic_id, roleAppearData.prof, roleAppearData.gender);
				mygui_ext.SetRawImage(go, "icon_header", headPath);
				mygui_ext.SetActive(go, "bg2", false, true);
				mygui_ext.SetText(go, "lv_num", roleAppearData.GetLevel().ToString());
				mygui_ext.SetText(go, "nick", roleAppearData.nick);
				HpBarBehaviour hpBarBehaviour = mygui_ext.FindChild<HpBarBehaviour>(go, "HpBar", false, true);
				hpBarBehaviour.SetValue(data.aoi_id, data.GetUIHpInfo());
				mygui_ext.SetText(go, "txt_lv", data.GetUIHpText());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateLockTarget()
		{
			bool lockTarget = PluginMM.mainRole.LockTarget;
			bool flag = base.Visible;
			if (flag)
			{
				flag = (this._cur_go != null);
			}
			bool flag2 = flag;
			if (flag2)
			{
				// Chooses one of two sprite names by the current lock state, and only while
				// visible with a panel chosen.
				string text = "RawImage/" + ((!lockTarget) ? "Text_s220" : "Text_s221");
				mygui_ext.SetSprite(this._cur_go, "other/btn_lock", text);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public GameObject GetLockButton()
		{
			// Returns null when hidden or when no target panel is chosen; otherwise returns the
			// other/btn_lock child of the current panel.
			bool flag = base.Visible;
			GameObject result;
			if (flag)
			{
				flag = (this._cur_go != null);
			}
			if (flag)
			{
				GameObject gameObject = mygui_ext.FindChild(this._cur_go, "other/btn_lock", false, true);
				result = gameObject;
			}
			else
			{
				result = null;
			}
			return result;
		}
	}
}
