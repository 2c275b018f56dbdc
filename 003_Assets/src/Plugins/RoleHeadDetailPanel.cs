/*
 * Fills a role header panel from the role model: nickname with level or master level, an
 * experience bar, capped stamina-like stats with their refill times, the player id, head and frame
 * images, and a lover head whose button starts a local cooldown. OnInit caches the model, the
 * slider and the cooldown record. OnShow shows the lover head, finds the cooldown image,
 * subscribes to role and lover events and draws once. OnHide unsubscribes, and OnUpdate redraws
 * the cooldown fill and countdown every frame. Clicks handle relogin, renaming, summoning the
 * lover and a head-change menu.
 */
using System;
using UnityEngine;
using mygui2;
using System.Collections.Generic;
using UnityEngine.UI;
using entity;

public class RoleHeadDetailPanel : MyPanel2 {

    /// <summary>
    /// Cooldown length in seconds for the lover-head click; OnUpdate and OnClick both measure
    /// against it.
    /// </summary>
    public int zhaohuancd = 0;

	private RoleModel _model;

	private ClipSlider _exp_slider;

	private GameObject _exp_info;
	/// <summary>
	/// Start and end times, in Time.time seconds, of the last lover-head click; start == 0 is read
	/// as never clicked.
	/// </summary>
	private SkillCoolTimeInfo.TimeInfo _time_info;
	/// <summary>
	/// Fill image for the cooldown overlay, looked up in OnShow, so OnUpdate depends on OnShow
	/// having run first.
	/// </summary>
	private Image _cd;

	protected override void OnInit() {

		base.OnInit ();

		_model = PluginMM.role.model;

		_exp_slider = base.FindChild<ClipSlider> (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(508622), false, true);

		_exp_info = base.FindChild (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(508680), false, true);

		// The timing record is created only once, so running OnInit again keeps a cooldown that is
		// still in progress.
		if (this._time_info != null) {
			return;
		}
		this._time_info = new SkillCoolTimeInfo.TimeInfo ();
	}

	protected override void OnShow () {	

		LoversInfo info = PluginMM.lovers.model.lovers_info;
		// A lover_cid of 0 counts as having no lover, so the lover head is hidden.
		if (info != null && info.lover_cid != 0) {

			base.FindChild (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(508732), false, true).SetActive (true);
        } else {

			base.FindChild (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(508732), false, true).SetActive (false);
		}

		_cd = mygui_ext.FindChild<Image>(base.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(245432), false, true);
		// Each subscription here is removed in OnHide, so repeated show and hide cycles never
		// stack handlers.
		PluginMM.role.model.RoleChangeEvent += HandleRoleChangeEvent;

		PluginMM.lovers.model.LoversInfoUpEvent +=HandleLoverChangeEvent;

		this.UpdateUI ();
    }

    protected override void OnUpdate()
    {
        GameObject gameObject = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(508732), false, true);
		if (gameObject == null) {
			return;
		}
		// Progress stays 1, with an empty overlay, when start and end are equal and no cooldown
		// has been recorded.
		float progress = 1f;
		float duration = _time_info.end - _time_info.start;
		float now = Time.time;
		if (duration > 0f) {
			// Example: start 100, end 130, now 112 gives 12 / 30 = 0.4, so the overlay is 0.6
			// full.
			progress = Mathf.Clamp01 ((now - _time_info.start) / duration);
		}
		_cd.fillAmount = 1 - progress;
		// The countdown clears once zhaohuancd seconds have passed since start, even if end was
		// computed from another value.
		if (_time_info.start == 0 || now - _time_info.start >= this.zhaohuancd) {
			mygui_ext.SetText (mygui_ext.FindChild (gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(508754), false, true), "");
		} else {
			// With zhaohuancd 30, start 100 and now 112.4 this is (int)17.6 = 17, so fractions are
			// dropped.
			int finalTime = (int)(this.zhaohuancd + _time_info.start - now);
			mygui_ext.SetText (mygui_ext.FindChild (gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(508754), false, true), finalTime.ToString ());
		}
	}

	private void HandleRoleChangeEvent () {
		this.UpdateUI ();
	}

	private void HandleLoverChangeEvent () {
		LoversInfo info = PluginMM.lovers.model.lovers_info;
		if (info != null) {
			Debug.Log (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(508770) + info.lover_cid);
		}
		// Unlike OnShow, which checks only lover_cid, this handler shows the lover head only when
		// IsMarried() is true.
		bool flag = info != null && PluginMM.lovers.model.IsMarried ();
		if (flag) {

			FindChild (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(508732), false, true).SetActive (true);
		} else {

			FindChild (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(508732), false, true).SetActive (false);
		}
		this.UpdateUI ();
	}

	protected override void OnHide ()
	{
		PluginMM.role.model.RoleChangeEvent -= HandleRoleChangeEvent;
		PluginMM.lovers.model.LoversInfoUpEvent -= HandleLoverChangeEvent;
	}

	private void UpdateExp () {
		int master_level = PluginMM.skill.GetMasterLevel ();
		Character info = _model.role;
		// A nonzero master level replaces the ordinary level in the name line and adds a localized
		// label.
		if(master_level!=0)
		{
			base.SetText (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18962), string.Format (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(508820), new object[] {
				info.nick,
				Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(508894)),
				master_level
			}));
		}
		else
		{   
			base.SetText (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18962), string.Format (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(289272), new object[] {
				info.nick,
				info.level
			}));
		}
		// Fraction of the current level gained: 250 of 1000 exp gives 0.25 on the slider.
		float num = (float)info.exp / (float)info.upgrade_exp;
		this._exp_slider.Value = num;
		mygui_ext.SetText(_exp_info, string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210066), info.exp, info.upgrade_exp));
	}

	private void UpdateUI () {
		this.UpdateExp ();

		Character info = _model.role;

		base.SetText (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(508930), string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210066), info.vit, 150));
		// Any exception while filling the id fields is swallowed, so the stat rows below are still
		// drawn.
		try {
			base.SetActive (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(508954), true);

			// A zero player_id falls back to the login account's pid.
			bool flag = info.player_id != 0L;
			if (flag) {
				base.SetText (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(508964), info.player_id.ToString ());
			} else {
				base.SetText (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(508964), BaseMM.login.model.account_info.pid);
			}
		} catch (Exception) {
		}

		// Vitality is capped at 150 and the deficit is timed at 360 seconds per point.
		bool flag8 = info.vit < 150;
        if (flag8)
        {
			// Example: vit 140 gives 10 * 360 = 3600 s, so the full time is the server time plus
			// one hour.
			int seconds = (150 - info.vit) * 60 * 6;
			long num = TimeUtils.GetServerTimeMs () + seconds * 1000;
			DateTime timeFromStamp = TimeUtils.GetTimeFromStamp (num / 1000L);
			string str;
			// The full time's day of month is compared with the local current day to pick one of
			// two localized prefixes.
			if (timeFromStamp.Day == DateTime.Now.Day) {
				str = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509050));
			} else {
				str = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509078));
			}
			base.SetText (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(508986), str + string.Format (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509114), timeFromStamp));
		}
		else
		{
			base.SetText (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(508986), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509020)));
		}

		base.SetText (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509136), string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210066), info.endurance, 50));
		// Endurance is capped at 50 and the deficit is timed at 900 seconds per point.
		bool flag7 = info.endurance < 50;
        if (flag7)
        {
			int seconds = (50 - info.endurance) * 60 * 15;
			long num = TimeUtils.GetServerTimeMs () + seconds * 1000;
			// Rounds the full time down to a multiple of 7,200,000 ms, a two-hour step since the
			// epoch; 7,300,000 becomes 7,200,000.
			num -= num % 7200000L;
			DateTime timeFromStamp = TimeUtils.GetTimeFromStamp (num / 1000L);
			string str;
			if (timeFromStamp.Day == DateTime.Now.Day) {
				str = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509050));
			} else {
				str = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509078));
			}
			base.SetText (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509162), str + string.Format (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509114), timeFromStamp));
        }
		else
		{
			base.SetText (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509162), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509020)));
		}

		base.SetText (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509196), string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210066), info.action_power, 10));
		// Action power is capped at 10 and the deficit is timed at 7200 seconds per point; 7 of 10
		// gives 21,600 s.
		bool flag5 = info.action_power < 10;
        if (flag5)
        {
			int seconds = (10 - info.action_power) * 60 * 120;
			long num = TimeUtils.GetServerTimeMs () + seconds * 1000;
			DateTime timeFromStamp = TimeUtils.GetTimeFromStamp (num / 1000L);
			string str;
			if (timeFromStamp.Day == DateTime.Now.Day) {
				str = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509050));
			} else {
				str = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509078));
			}
			base.SetText (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509224), str + string.Format (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509114), timeFromStamp));
		}
		else
		{
			base.SetText (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509224), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509020)));
		}

        // Function 160 controls whether the two related elements below are shown.
        bool item = PluginMM.func_open.IsFuncOpen (160);
		base.SetActive (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509262), item);
		base.SetActive (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22134), item);

		mygui_ext.SetSprite (base.FindChild (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(339600), false, true), PluginMM.role.model.GetHeadFramePath (info.head_frame_id));

		mygui_ext.SetRawImage (base.FindChild (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(378236), false, true), PluginMM.role.model.GetHeadPath (info.head_id,info.prof, info.gender));

		LoversInfo loversInfo = PluginMM.lovers.model.lovers_info;
		GameObject lover_head = base.FindChild (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(508732), false, true);
		// The lover head image is set whenever lover data exists, whether or not the lover head is
		// visible.
		if (lover_head != null && loversInfo != null) {
			mygui_ext.SetRawImage (base.FindChild (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509290), false, true), PluginMM.role.model.GetHeadPath (loversInfo.head_id, loversInfo.lover_prof,loversInfo.lover_gender));
		}
    }



	protected override void OnClick (string id) {

		if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509322)) {
			// The panel hides itself only in the callback passed to Relogin.
			PluginMM.plugin_loader.Relogin (false, true, false, delegate {
				this.PlayHide ();
			});
        }
		else if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(341890))
		{
			// Renaming is offered only when the scene's sort id is 1; otherwise a localized tip is
			// shown.
			bool flag9 = PluginMM.scene.model.scene_base.scene_sort_id == 1;
            if (flag9)
            {
				RenamePanel.ShowRenamePanel();
            }
            else
            {
				BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509342)), false, false);
            }
		}
        else if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(508732))
        {
            // A new summon is accepted only after the previous end time; the new start and end
            // restart both the overlay and the countdown.
            if (Time.time > _time_info.end)
            {
				_time_info.start = Time.time;

				_time_info.end = Time.time + zhaohuancd;

				Debug.Log(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509376));

				_model.SendZhaohuanLover();
			}
			else
			{
				BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509418)), false, false);
			}
        }
        else if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(339600))
        {
			// The head menu needs function 239; its second entry appears only when function 247 is
			// also open.
			bool isFuncOpen = PluginMM.func_open.IsFuncOpen (239);
            if (!isFuncOpen)
            {
                return;
            }

			List<SimpleMenuItem> menus = new List<SimpleMenuItem> ();
			menus.Add (new SimpleMenuItem {
				title = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509462)),
				select_index = 1
			});
			if (PluginMM.func_open.IsFuncOpen (247)) {
				menus.Add (new SimpleMenuItem {
					title = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(509496)),
					select_index = 2
				});
			}

			// The menu is anchored to the element that received the click.
			SimpleMenuPanel.Show (menus, new SimpleMenuPanel.SimpleMenuSelectHandler (OnSelectMenu), this._cur_sender.gameObject);
        }
	}

	private void OnSelectMenu(SimpleMenuItem item) {

        int select_index = item.select_index;
        // Index 1 opens head change mode 1, and any other index, including the optional entry's 2,
        // opens mode 2.
        switch (select_index)
        {
			case 1:
				PluginMM.role.ShowChangeHead (1);
				break;
			default:
				PluginMM.role.ShowChangeHead (2);
				break;
        }
	}
}
