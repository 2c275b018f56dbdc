/*
 * Drives a two-step character-creation panel: pick a profession and gender, then pick hairstyle,
 * hair colour and cloth colour and enter a nickname. Each time the panel is shown it resets every
 * choice, picks a random profession and subscribes to the nickname and current-role events, which
 * it drops again on hide. Clicks and toggle changes update private state such as `_phrase`,
 * `_tab_type` and the colour indices. They then call `UpdateUI` or `UpdateAppearColor` to redraw
 * widgets and push the choice to `PluginMM.create_role`, which owns the role, camera and model.
 */
using System.Collections.Generic;
using mygui2;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// `_phrase` decides which widget set `UpdatePhrase` shows. `UpdateAppearColor` does nothing while
/// it is `prof`.
/// </summary>
internal class CreateRolePanel2 : MyPanel2
{
	private enum ChoosePhrase
	{
		prof,
		appear
	}

	public enum TabType
	{
		hairstyle,
		haircolor,
		clothcolor
	}

	/// <summary>
	/// The `box1` container starts transparent and non-interactable. `UpdateSelect` fades it in
	/// only once a current role exists.
	/// </summary>
	private CanvasGroup _box1;

	private CanvasGroupAlpha _box1_alpha;

	private ToggleGroup _prof_list;

	private ToggleGroup _appear_list;

	private InputField _input_nick;

	private GameObject _gender_box;

	private GameObject _desc_box;

	private ChoosePhrase _phrase = ChoosePhrase.prof;

	private int _desc_prof;

	private bool _desc_detail;

	private int _hair_color;

	private int _hairstyle;

	private int _cloth_color;

	private TabType _tab_type = TabType.hairstyle;

	private GameObject _color_parent;

	/// <summary>
	/// Each list holds nine slot objects found in `OnInit`. `UpdateAppearColor` hides any slot past
	/// the config's id count, so config ids beyond nine get no slot.
	/// </summary>
	private List<GameObject> _color_objs = new List<GameObject>();

	private List<GameObject> _hair_objs = new List<GameObject>();

	protected override void OnInit()
	{
		GameObject gameObject = FindChild("box1");
		_box1 = gameObject.GetComponent<CanvasGroup>();
		_box1.interactable = false;
		_box1.alpha = 0f;
		_box1_alpha = GameObjectUtils.GetOrCreateComponent<CanvasGroupAlpha>(gameObject);
		_prof_list = mygui_ext.FindChild<ToggleGroup>(gameObject, "prof_list");
		_appear_list = mygui_ext.FindChild<ToggleGroup>(gameObject, "appear_list");
		_gender_box = mygui_ext.FindChild(gameObject, "gender");
		_desc_box = mygui_ext.FindChild(gameObject, "desc");
		_input_nick = mygui_ext.FindChild<InputField>(gameObject, "input_nick");
		_color_parent = FindChild("color");
		mygui_ext.SetActive(gameObject, "btn_nick", PluginMM.select_role.model.is_rand_nick);
		_color_objs.Clear();
		for (int i = 0; i < 9; i++)
		{
			_color_objs.Add(FindChild(string.Format("avatar/color_{0}", i)));
		}
		_hair_objs.Clear();
		for (int i = 0; i < 9; i++)
		{
			_hair_objs.Add(FindChild(string.Format("avatar/hair_{0}", i)));
		}
	}

	/// <summary>
	/// `_desc_prof` is reset to 0 so that the `UpdateDesc` cache check fails and the description is
	/// rebuilt for whatever profession the random pick gives.
	/// </summary>
	protected override void OnShow()
	{
		_hair_color = 0;
		_cloth_color = 0;
		_hairstyle = 0;
		_tab_type = TabType.hairstyle;
		_phrase = ChoosePhrase.prof;
		_desc_prof = 0;
		_desc_detail = false;
		SetActive("desc", true);
		SetActive("prof_list", true);
		// Unity's integer `Random.Range` excludes the upper bound, so this picks profession 1, 2
		// or 3.
		PluginMM.create_role.SetCurrentRoleProf(Random.Range(1, 4));
		PluginMM.create_role.model.GetNickEvent += OnGetNick;
		PluginMM.create_role.CurrentRoleChangeEvent += UpdateSelect;
		// The nickname reply arrives through `GetNickEvent`, and `OnGetNick` copies it into the
		// input field. That is why the subscription is made before the request.
		PluginMM.create_role.SendGetNick(false);
		UpdateUI();
		PluginMM.mainui.background_panel.ignore_hide_ui = true;
	}

	/// <summary>
	/// The order matters little for state, but `UpdateSelect` may hide the box when there is no
	/// role, while the other two still redraw the phase widgets and the appearance.
	/// </summary>
	private void UpdateUI()
	{
		UpdateSelect();
		UpdatePhrase();
		UpdateAppearColor();
	}

	protected override void OnHide()
	{
		PluginMM.create_role.model.GetNickEvent -= OnGetNick;
		PluginMM.create_role.CurrentRoleChangeEvent -= UpdateSelect;
		PluginMM.mainui.background_panel.ignore_hide_ui = false;
	}

	protected override bool ProcessDefaultClick(string id)
	{
		return false;
	}

	/// <summary>
	/// Unlike `btn_back`, the hardware back press always delegates to `ClickBack`, even in the
	/// appearance phase.
	/// </summary>
	public override bool OnPressBack()
	{
		PluginMM.create_role.ClickBack();
		return true;
	}

	/// <summary>
	/// Only drags on `btn_detail_desc` during the appearance phase rotate the model. A horizontal
	/// rate of 0.5 gives -90 degrees, and the sign flip makes the model turn against the drag
	/// direction.
	/// </summary>
	protected override void OnDrag(string id)
	{
		if (_phrase != ChoosePhrase.appear)
		{
			return;
		}
		if (id != "btn_detail_desc")
		{
			return;
		}
		DragEventData drag_data = _cur_event_data.drag_data;
		Vector2 deltaDragRate = drag_data.GetDeltaDragRate();
		float angle_y = (0f - deltaDragRate.x) * 180f;
		PluginMM.create_role.ChangeAngle(angle_y);
	}

	protected override void OnClick(string id)
	{
		// An id such as `btn_change_color_4` yields index 4. It is stored as hair or cloth colour
		// according to the open tab.
		if (id.StartsWith("btn_change_color_"))
		{
			int color = StringUtils2.SplitInt(id, "btn_change_color_");
			Assert.AssertTrue(_tab_type != TabType.hairstyle, null);
			if (_tab_type == TabType.haircolor)
			{
				_hair_color = color;
			}
			else if (_tab_type == TabType.clothcolor)
			{
				_cloth_color = color;
			}
			UpdateAppearColor();
			return;
		}
		if (id.StartsWith("btn_change_hairstyle_"))
		{
			int hairstyle = StringUtils2.SplitInt(id, "btn_change_hairstyle_");
			Assert.AssertTrue(_tab_type == TabType.hairstyle, null);
			_hairstyle = hairstyle;
			UpdateAppearColor();
			return;
		}
		switch (id)
		{
		case "btn_nick":
			PluginMM.create_role.SendGetNick(true);
			break;
		// In the appearance phase, back returns to profession choice in place: it resets rotation
		// and camera and leaves detail mode. Only in the profession phase does it leave via
		// `ClickBack`.
		case "btn_back":
			if (_phrase != ChoosePhrase.appear)
			{
				PluginMM.create_role.ClickBack();
				break;
			}
			PluginMM.create_role.ResetAngle();
			_phrase = ChoosePhrase.prof;
			PluginMM.create_role.CameraLookHead(false);
			PluginMM.create_role.ChangeDetailPhrase(false);
			UpdateUI();
			break;
		// Entering the appearance phase applies per-profession defaults. For example, profession 3
		// starts with hairstyle and hair colour 2, while any profession other than 2 or 3 gets
		// hairstyle 5 and colour 0. `_tab_type` is not reset here, so the tab last used in this
		// showing stays open.
		case "btn_next":
		{
			_phrase = ChoosePhrase.appear;
			CreateRoleControl.RoleInfo currentRole = PluginMM.create_role.CurrentRole;
			if (currentRole.prof == 3)
			{
				_hairstyle = 2;
				_hair_color = 2;
			}
			else if (currentRole.prof == 2)
			{
				_hairstyle = 1;
				_hair_color = 1;
			}
			else
			{
				_hairstyle = 5;
				_hair_color = 0;
			}
			_cloth_color = 0;
			UpdateUI();
			PluginMM.create_role.ChangeDetailPhrase(true);
			break;
		}
		case "btn_create_role":
		{
			string nick = _input_nick.text;
			PluginMM.create_role.CreateRole(nick);
			break;
		}
		case "gender":
			PluginMM.create_role.ChangeGender();
			break;
		case "btn_hide_detail":
			ShowDescDetail(bShow: false);
			break;
		case "btn_show_detail":
			ShowDescDetail(bShow: true);
			break;
		}
	}

	protected override void OnChange(string id)
	{
		// A toggle named `btn_change_prof_2` selects profession 2. `CurrentRoleChangeEvent` then
		// drives `UpdateSelect`.
		if (id == "prof_list")
		{
			PluginMM.create_role.SetCurrentRoleProf(StringUtils2.SplitInt(_cur_event_data.item.name, "btn_change_prof_"));
			return;
		}
		if (id != "appear_list")
		{
			return;
		}
		// Any `appear_list` item other than the two colour tabs counts as the hairstyle tab.
		// Re-selecting the open tab is ignored to avoid a redundant redraw.
		TabType tab_type = TabType.hairstyle;
		if (_cur_event_data.item.name == "btn_haircolor_info")
		{
			tab_type = TabType.haircolor;
		}
		else if (_cur_event_data.item.name == "btn_clothcolor_info")
		{
			tab_type = TabType.clothcolor;
		}
		if (tab_type == _tab_type)
		{
			return;
		}
		_tab_type = tab_type;
		UpdateAppearColor();
	}

	/// <summary>
	/// Redraws the open appearance tab from the `ClothColorConfig` keyed by the role's gender and
	/// profession. `selected` starts as the hair colour and is swapped for the hairstyle or cloth
	/// index by tab. That index marks the highlighted slot and is sent to `ChangeColor` with the
	/// tab type.
	/// </summary>
	private void UpdateAppearColor()
	{
		if (_phrase == ChoosePhrase.prof)
		{
			return;
		}
		int selected = _hair_color;
		CreateRoleControl.RoleInfo currentRole = PluginMM.create_role.CurrentRole;
		ClothColorConfig clothColorConfig = DB.ClothColorConfigMap[ObjUtils.GetOriginalRoleResId(0, currentRole.cur_gender, currentRole.prof, 0, false)];
		if (_tab_type == TabType.haircolor)
		{
			_appear_list.SelectItemById("btn_haircolor_info");
			SetText("title", Lang.GetString("tab_haircolor"));
			// The camera is moved to the head for both hair tabs and moved back away from it for
			// the cloth tab.
			PluginMM.create_role.CameraLookHead(true);
			SetActive("color_list", true);
			SetActive("hairstyle_list", false);
			for (int i = 0; i < _color_objs.Count; i++)
			{
				bool flag = i < clothColorConfig.hair_color_ids.Length;
				_color_objs[i].SetActive(flag);
				if (flag)
				{
					mygui_ext.SetSprite(_color_objs[i], string.Format("color_{0}", clothColorConfig.hair_color_ids[i]));
				}
			}
		}
		else if (_tab_type == TabType.hairstyle)
		{
			_appear_list.SelectItemById("btn_hairstyle_info");
			SetText("title", Lang.GetString("tab_hairstyle"));
			PluginMM.create_role.CameraLookHead(true);
			selected = _hairstyle;
			SetActive("color_list", false);
			SetActive("hairstyle_list", true);
			for (int i = 0; i < _hair_objs.Count; i++)
			{
				bool flag = i < clothColorConfig.hair_style_ids.Length;
				_hair_objs[i].SetActive(flag);
				if (flag)
				{
					// The hair preview sprite combines gender and style id, so gender 1 with style
					// id 3 loads `show_hair/103`.
					int hair_id = currentRole.cur_gender * 100 + clothColorConfig.hair_style_ids[i];
					mygui_ext.SetSprite(mygui_ext.FindChild(_hair_objs[i], "image"), string.Format("show_hair/{0}", hair_id));
				}
			}
		}
		else if (_tab_type == TabType.clothcolor)
		{
			_appear_list.SelectItemById("btn_clothcolor_info");
			SetText("title", Lang.GetString("tab_cloth"));
			selected = _cloth_color;
			PluginMM.create_role.CameraLookHead(false);
			SetActive("color_list", true);
			SetActive("hairstyle_list", false);
			for (int i = 0; i < _color_objs.Count; i++)
			{
				bool flag = i < clothColorConfig.cloth_color_ids.Length;
				_color_objs[i].SetActive(flag);
				if (flag)
				{
					mygui_ext.SetSprite(_color_objs[i], string.Format("color_{0}", clothColorConfig.cloth_color_ids[i]));
				}
			}
		}
		if (_tab_type == TabType.hairstyle)
		{
			for (int i = 0; i < _hair_objs.Count; i++)
			{
				mygui_ext.FindChild(_hair_objs[i], "selected_bg").SetActive(i == selected);
			}
		}
		else
		{
			for (int i = 0; i < _color_objs.Count; i++)
			{
				mygui_ext.FindChild(_color_objs[i], "selector").SetActive(i == selected);
			}
		}
		PluginMM.create_role.ChangeColor(selected, _tab_type);
	}

	/// <summary>
	/// Called both from `UpdateUI` and from `CurrentRoleChangeEvent`. It returns while the panel is
	/// hidden, and fades the box out and blocks input when there is no current role.
	/// </summary>
	private void UpdateSelect()
	{
		if (!base.Visible)
		{
			return;
		}
		CreateRoleControl.RoleInfo currentRole = PluginMM.create_role.CurrentRole;
		if (currentRole == null)
		{
			_box1.interactable = false;
			_box1_alpha.PlayEffect(open: false, renderAsZero: true, 8f);
			return;
		}
		_box1.interactable = true;
		_box1_alpha.PlayEffect(open: true, renderAsZero: true, 8f);
		_prof_list.SelectItemById("btn_change_prof_" + currentRole.prof);
		SetGender(_gender_box, currentRole.cur_gender);
		UpdateDesc(currentRole.prof);
	}

	/// <summary>
	/// Showing the appearance phase also stops any playing speech and calls `ChooseColor` on the
	/// control.
	/// </summary>
	private void UpdatePhrase()
	{
		SetActive("gender", _phrase == ChoosePhrase.prof);
		SetActive("input_nick", _phrase == ChoosePhrase.appear);
		SetActive("desc", _phrase == ChoosePhrase.prof);
		SetActive("prof_list", _phrase == ChoosePhrase.prof);
		SetActive("btn_next", _phrase == ChoosePhrase.prof);
		SetActive("btn_create_role", _phrase == ChoosePhrase.appear);
		SetActive("btn_nick", _phrase == ChoosePhrase.appear);
		SetActive("appear_list", _phrase == ChoosePhrase.appear);
		SetActive("appear", _phrase == ChoosePhrase.appear);
		if (_phrase != ChoosePhrase.appear)
		{
			return;
		}
		SoundManager.StopSpeak();
		PluginMM.create_role.ChooseColor();
	}

	/// <summary>
	/// Gender 1 is treated as male and anything else as female. When the gender cannot be changed,
	/// the unselected option is greyed, so a male role greys the girl icon.
	/// </summary>
	private void SetGender(GameObject go, int gender)
	{
		bool can_change = PluginMM.create_role.CanChangeGender();
		bool is_male = gender == 1;
		string boy_sprite = is_male ? "gender_boy_on" : "gender_boy_off";
		string girl_sprite = is_male ? "gender_girl_off" : "gender_girl_on";
		UnityEngine.UI.Image image = mygui_ext.FindChild<UnityEngine.UI.Image>(go, "btn_change_gender/boy");
		mygui_ext.SetSprite(image, ResPathUtils.img_file_path + boy_sprite);
		ugui_ext.SetGray(image, !can_change && !is_male);
		image = mygui_ext.FindChild<UnityEngine.UI.Image>(go, "btn_change_gender/girl");
		mygui_ext.SetSprite(image, ResPathUtils.img_file_path + girl_sprite);
		ugui_ext.SetGray(image, !can_change && is_male);
	}

	/// <summary>
	/// Skips the rebuild when the profession is unchanged. `OnShow` resets the cache to 0 so the
	/// first call always rebuilds.
	/// </summary>
	private void UpdateDesc(int prof)
	{
		if (_desc_prof == prof)
		{
			return;
		}
		_desc_prof = prof;
		List<ProfAttrib> profAttribs = GetProfAttribs(prof);
		// The list is looked up with `raise_error: false`.
		mygui_ext.FindChild<UnityEngine.UI.List>(_desc_box, "desc/attrib_list", raise_error: false).UpdateItems<ProfAttrib>(profAttribs, UpdateAttribItem);
		UpdateDescDetail();
	}

	private static void UpdateAttribItem(object go, object data)
	{
		mygui_ext.SetSprite((GameObject)go, "image_attrib", ResPathUtils.img_file_path + ((ProfAttrib)data).icon_id);
		mygui_ext.SetText((GameObject)go, "text", Lang.GetString(((ProfAttrib)data).lang_id));
	}

	/// <summary>
	/// The detail toggle flips the attribute list, the text, and which of the show or hide buttons
	/// is visible. The profession text is only looked up while details are shown.
	/// </summary>
	private void UpdateDescDetail()
	{
		mygui_ext.SetActive(_desc_box, "attrib_list", _desc_detail);
		mygui_ext.SetActive(_desc_box, "btn_hide_detail", _desc_detail);
		mygui_ext.SetActive(_desc_box, "btn_show_detail", !_desc_detail);
		mygui_ext.SetActive(_desc_box, "text_detail", _desc_detail);
		if (!_desc_detail)
		{
			return;
		}
		string text = Lang.GetString("create_role_prof_desc" + _desc_prof);
		mygui_ext.SetText(_desc_box, "text_option", text);
	}

	private void ShowDescDetail(bool bShow)
	{
		_desc_detail = bShow;
		UpdateDescDetail();
	}

	/// <summary>
	/// Builds two entries per profession. For profession 2 these are icons
	/// `create_role_prof_icon21` and `create_role_prof_icon22`, with text keys
	/// `create_role_prof_text21` and `create_role_prof_text22`.
	/// </summary>
	private static List<ProfAttrib> GetProfAttribs(int prof)
	{
		string text = "create_role_prof_icon" + prof;
		string text2 = "create_role_prof_text" + prof;
		List<ProfAttrib> list = new List<ProfAttrib>();
		for (int i = 1; i <= 2; i++)
		{
			list.Add(new ProfAttrib
			{
				icon_id = text + i,
				lang_id = text2 + i
			});
		}
		return list;
	}

	/// <summary>
	/// The reply is ignored if the panel was hidden before it arrived.
	/// </summary>
	private void OnGetNick()
	{
		if (Visible)
		{
			_input_nick.text = PluginMM.create_role.model.get_nick;
		}
	}

	/// <summary>
	/// True while in the profession phase, including right after `OnShow` or a back from the
	/// appearance phase.
	/// </summary>
	public bool IsSelectProf()
	{
		return _phrase == ChoosePhrase.prof;
	}
}
