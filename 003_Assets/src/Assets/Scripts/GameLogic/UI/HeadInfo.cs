/*
 * Drives one head label in a UI panel: a nick, an owner line, titles, a badge, PK and task icons,
 * red-name effects and one of two HP bars, all found as named children of the given GameObject.
 * The constructor caches those children, _Init resets per-use state and looks up the HP bar roots,
 * and setters then switch pieces on or off, several of them skipping work when the value is
 * unchanged. Position comes from OnUpdate, which projects the followed transform plus a height
 * offset through the camera into the parent panel's size. CheckUpdate runs it at once when
 * visibility, target or height changes, and effects are created and destroyed through
 * HeadInfoPanel, which hands back the objects kept here.
 */
using JLSGUbWRWlHBPFk832;
using UnityEngine;
using UnityEngine.UI;

public class HeadInfo
{	
	GameObject _go;
	bool _visible;
	RectTransform _rt;
	RectTransform _parent;
	Text _owner;
	Text _nick;
	Text _red_name_dot;
	Image _pk_state;
	Image _badge;
	GameObject _badge_eft;
	Image _task_state;
	Image _bless_state;
	Image[] _titles;
	Text _text_2;
	Text _text_1;

	/// <summary>
	/// Each lookup here calls GetComponent on the result of Find, so a missing child throws; the
	/// prefab must contain every named part. The HP bar roots are looked up later, in _Init.
	/// </summary>
	public HeadInfo(GameObject go)
	{
		_go = go;
		_rt = go.transform as RectTransform;
		_parent = _rt.parent as RectTransform;
		// the seed's parts by their field names (names not fixed by the code)
		_owner = _rt.Find("owner").GetComponent<Text>();
		_nick = _rt.Find("nick").GetComponent<Text>();
		_red_name_dot = _rt.Find("red_name_dot").GetComponent<Text>();
		_pk_state = _rt.Find("pk_state").GetComponent<Image>();
		_badge = _rt.Find("badge").GetComponent<Image>();
		_task_state = _rt.Find("task_state").GetComponent<Image>();
		_bless_state = _rt.Find("bless_state").GetComponent<Image>();
		_titles = _rt.Find("titles").GetComponentsInChildren<Image>(true);
		_text_2 = _rt.Find("text_2").GetComponent<Text>();
		_text_1 = _rt.Find("text_1").GetComponent<Text>();
		_red_name_state = _rt.Find("red_name_state");
		_red_name_state_bao = _red_name_state.Find("bao").gameObject;
	}

	/// <summary>
	/// Must run before SetHp, SetHpColorId or SetHpType, since those use the bar roots and child
	/// array cached here. Resetting task and head state to None means the next non-None
	/// SetTaskState or SetHeadState is not skipped as a repeat.
	/// </summary>
	public void _Init(string name, bool multi_hp)
	{
		_go.SetActive(true);
		
		_go.name = name;
		_multi_hp = multi_hp;
		// SetHpType(Default) later returns to this same choice through _multi_hp.
		_hp_bar_type = (multi_hp ? HpBarType.Multiple : HpBarType.Simple);
		_cur_task_state = HeadTaskState.None;
		_cur_head_state = ObjHeadState.None;

		// Color ids index the four-entry static sprite arrays: 0 for the multiple bar, 2 for the
		// simple one.
		_multi_hp_color_id = 0;
		_simp_hp_color_id = 2;
		_multi_hp_bar_root = _rt.Find("칵훰궐먮토혤 ");
		_multi_hp_bar_arr = mygui_ext.GetChildArr(_multi_hp_bar_root.Find("multiple"));

		_simp_hp_bar_root = _rt.Find("혜땡뤽띱역 ");
		_simp_hp_bar = _simp_hp_bar_root.Find("멕소");

		// Only the badge and PK icon are reset to hidden; nick, owner and titles keep their
		// previous state.
		_badge.gameObject.SetActive(false);
		_pk_state.gameObject.SetActive(false);
	}

	/// <summary>
	/// Deactivates the root and all children and parks it at (-1000, -1000); _visible is left as it
	/// was.
	/// </summary>
	public void _Hide()
	{
		_go.SetActive(false);
		mygui_ext.SetChildsActive(_go, false);
		_rt.anchoredPosition = _hide_pos;
	}
	
	public void _Destroy()
	{
		GameObject.Destroy(_go);
	}

	/// <summary>
	/// Leaves the position untouched when hidden or without a target. Otherwise z &lt;= 0 (behind
	/// the camera) or x or y outside 0..1 parks the label at s_hide_pos; else the viewport fraction
	/// times the panel size gives the anchored position, e.g. (0.5, 0.25) in an 800 x 600 panel
	/// gives (400, 150).
	/// </summary>
	public void OnUpdate(Camera world_camera, Vector2 size)
	{
		bool bHide = (!_visible || _follow == null);
		if (bHide)
		{
			return;
		}

		Vector3 pos = world_camera.WorldToViewportPoint(_follow.position + _offset);
		bHide = (pos.z <= 0);
		if (!bHide)
		{
			bool vis = (pos.x >= 0 && pos.x <= 1);
			bool vis_y = (pos.y >= 0 && pos.y <= 1);
			vis = (vis && vis_y);
			bHide = !(vis);
		}

		if (bHide)
		{
			_rt.anchoredPosition = s_hide_pos;
			return;
		}

		float x = pos.x * size.x;
		float y = pos.y * size.y;
		_rt.anchoredPosition = new Vector3(x, y, 0);
	}

	/// <summary>
	/// Calls GameObject.SetActive only when activeSelf differs from the wanted value.
	/// </summary>
	private void SetActive(Component comp, bool value)
	{
		GameObject go = comp.gameObject;
		bool is_same = (go.activeSelf == value);
		if (is_same)
		{
			return;
		}

		go.SetActive(value);
	}

	public bool Visible
	{
		get
		{
			return _visible;
		}
	
		// A real change toggles the root and calls CheckUpdate, so the label is placed at once
		// instead of waiting for the next OnUpdate.
		set
		{
			if(_visible == value)
			{
				return;
			}
			
			_visible = value;
			_go.SetActive(value);
			
			CheckUpdate();
		}
	}

	public void SetNick(string value)
	{
		_nick.text = value;
		SetActive(_nick, true);
	}

	public void SetNickColor(Color c)
	{
		_nick.color = c;
	}

	public void HideNick()
	{
		SetActive(_nick, false);
	}

	/// <summary>
	/// Only a positive star count reformats the nick, with nick and star as the first two format
	/// arguments; zero or less leaves it bare.
	/// </summary>
	public void SetNickAndStar(string nick, int star)
	{
		if (star > 0)
		{
			nick = string.Format(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(200994), nick, star);
		}

		SetNick(nick);
	}

	/// <summary>
	/// Same pattern as SetNickAndStar: a score of zero or less leaves the nick unchanged.
	/// </summary>
	public void SetNickAndScore(string nick, int score)
	{
		if (score > 0)
		{
			nick = string.Format(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(201020), nick, score);
		}

		SetNick(nick);
	}

	public void setBless(bool show)
	{
		_bless_state.gameObject.SetActive(show);
	}

	/// <summary>
	/// A null id hides the badge and removes any VIP effect; any other id, even an empty one, shows
	/// the badge with a sprite name built from a prefix plus the id, sets a child of the badge by
	/// is_vip, and matches the VIP effect to is_vip.
	/// </summary>
	public void SetBadge(string id, bool is_vip)
	{
		bool bHide = (id == null);
		if (bHide)
		{
			_badge.gameObject.SetActive(false);
			ShowBadgeVipEffect(false);
			return;
		}
		
		_badge.gameObject.SetActive(true);
		mygui_ext.SetSprite(_badge, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(201116) + id);
		mygui_ext.SetActive(_badge.gameObject, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14076), is_vip, true);
		ShowBadgeVipEffect(is_vip);
	}

	/// <summary>
	/// Repeats are harmless: removing with no effect and creating with one already present both
	/// return. If CreateEffect returns null, _badge_eft stays null and a later call tries again.
	/// </summary>
	private void ShowBadgeVipEffect(bool bShow)
	{
		if (!bShow)
		{
			if (_badge_eft != null)
			{
				HeadInfoPanel.DestroyEffect(_badge_eft);
				_badge_eft = null;
			}
			return;
		}

		if (_badge_eft != null)
		{
			return;
		}

		GameObject effObj = _badge_eft = HeadInfoPanel.CreateEffect(
			sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(201138),
			HeadInfoPanel.EffectType.VipBadge,
			0
		);
		if (effObj == null)
		{
			return;
		}

		RectTransform effRect = effObj.transform as RectTransform;
		// Parented with worldPositionStays false, so the effect keeps its local layout relative to
		// the badge.
		effRect.SetParent(_badge.transform, false);
		effObj.SetActive(true);
	}

	Transform _red_name_state;
	GameObject _red_name_state_bao;
	GameObject _red_name_state_eft;
	/// <summary>
	/// State 99 shows the "bao" child; states 1 to 3 pick effect "fire1" to "fire3" with the
	/// matching type and index state - 1; any other state wants no fire effect.
	/// </summary>
	public void SetRedNameState(int state)
	{
		bool bao = (state == 99);
		mygui_ext.SetActiveIfNeed(_red_name_state_bao, bao);

		var eft_type = HeadInfoPanel.EffectType.Fire1;
		string eft_name = null;
		if (state >= 1 && state <= 3)
		{
			eft_name = "fire" + state;
			switch (state)
			{
			case 1:
				eft_type = HeadInfoPanel.EffectType.Fire1;
				break;
			case 2:
				eft_type = HeadInfoPanel.EffectType.Fire2;
				break;
			case 3:
				eft_type = HeadInfoPanel.EffectType.Fire3;
				break;
			}
		}

		// An existing effect is kept only when its GameObject name equals eft_name, so going from
		// 2 to 3 replaces it, repeating 2 keeps it, and a state with no effect (eft_name null)
		// destroys it.
		bool bRemove = (_red_name_state_eft != null) && (_red_name_state_eft.name != eft_name);
		if (bRemove)
		{
			HeadInfoPanel.DestroyEffect(_red_name_state_eft);
			_red_name_state_eft = null;
		}

		bool bShow = (eft_name != null);
		bool bRecreate = bShow && (_red_name_state_eft == null);
		if (bRecreate)
		{
			GameObject effObj = _red_name_state_eft = HeadInfoPanel.CreateEffect(
				eft_name,
				eft_type,
				state - 1
			);
			if (effObj != null)
			{
				Transform eft = effObj.transform;
				eft.SetParent(_red_name_state, false);
				eft.localPosition = new Vector3(0, 0, 50);
				eft.localScale = Vector3.one;
				effObj.SetActive(true);
			}
		}

		// The container stays active while either part is wanted: state 99 shows bao only, state 2
		// shows fire only, state 0 hides it.
		mygui_ext.SetActiveIfNeed(_red_name_state.gameObject, bao || bShow);
	}

	/// <summary>
	/// Zero hides the dot; any other value, negatives included, is shown as its decimal text.
	/// </summary>
	public void SetRedNameDot(int value)
	{
		bool bHide = (value == 0);
		if (bHide)
		{
			_red_name_dot.gameObject.SetActive(false);
		}
		else
		{
			_red_name_dot.gameObject.SetActive(true);
			_red_name_dot.text = value.ToString();
		}
	}

	/// <summary>
	/// Applies id1 to the first image found under "titles".
	/// </summary>
	public void SetTitle(int id1, int id2, int id3)
	{
		SetTitle(_titles[0], id1);
	}

	/// <summary>
	/// Id 0 hides the image; otherwise the sprite is "title_" plus the id, e.g. 12 gives
	/// "title_12".
	/// </summary>
	private void SetTitle(Image img, int id)
	{
		bool bHide = (id == 0);
		if (bHide)
		{
			img.gameObject.SetActive(false);
		}
		else
		{
			img.gameObject.SetActive(true);
			mygui_ext.SetSprite(img, "title_" + id);
		}
	}

	/// <summary>
	/// A null or empty title hides the text; color is applied only when shown. SetTextTitle1 works
	/// the same on the other text.
	/// </summary>
	public void SetTextTitle2(string title, Color color)
	{
		bool visible = !string.IsNullOrEmpty(title);
		if (visible)
		{
			_text_2.gameObject.SetActive(true);
			_text_2.text = title;
			_text_2.color = color;
		}
		else
		{
			_text_2.gameObject.SetActive(false);
		}
	}
	
	public void SetTextTitle1(string title, Color color)
	{
		bool visible = !string.IsNullOrEmpty(title);
		if (visible)
		{
			_text_1.gameObject.SetActive(true);
			_text_1.text = title;
			_text_1.color = color;
		}
		else
		{
			_text_1.gameObject.SetActive(false);
		}
	}
	
	public void SetSafeMode(int mode)
	{
		string sprite_id = GetPkStateSpriteName(mode);
		SetPkStateSprite(sprite_id);
	}

	/// <summary>
	/// Modes 0, 1 and 2 map to fixed sprite names; any other mode returns null, which hides the PK
	/// icon.
	/// </summary>
	private static string GetPkStateSpriteName(int safe_mode)
	{
		switch (safe_mode)
		{
		case 0:
			return sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(201208);
		case 1:
			return sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(201230);
		case 2:
			return sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(201254);
		default:
			return null;
		}
	}

	private void SetPkStateSprite(string sprite_id)
	{
		bool bVisible = !string.IsNullOrEmpty(sprite_id);
		if (bVisible)
		{
			_pk_state.gameObject.SetActive(true);
			mygui_ext.SetSprite(_pk_state, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(201116) + sprite_id);
		}
		else
		{
			_pk_state.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Shares the PK icon image with SetSafeMode, so whichever runs last decides what it shows.
	/// </summary>
	public void SetWanfaIcon(string sprite_id)
	{
		SetPkStateSprite(sprite_id);
	}
	
	private HeadTaskState _cur_task_state;
	public void SetTaskState(HeadTaskState state)
	{
		if (_cur_task_state == state)
			return;

		_cur_task_state = state;
		_UpdateHeadState();
	}

	private ObjHeadState _cur_head_state;
	public void SetHeadState(ObjHeadState state)
	{
		if (_cur_head_state == state)
			return;

		_cur_head_state = state;
		_UpdateHeadState();
	}

	/// <summary>
	/// Task state wins: CanAccept, CanNotDeliver, CanDeliver and Occupy each pick a sprite,
	/// CanNotDeliver and CanDeliver sharing one. Head state is used only when task state is None;
	/// its sprite is a prefix plus the lowercased enum name.
	/// </summary>
	private void _UpdateHeadState()
	{
		string sprite = null;
		bool enabled = false;
		switch (_cur_task_state)
		{
		case HeadTaskState.CanAccept:
			sprite = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(201272);
			break;
		case HeadTaskState.CanNotDeliver:
			sprite = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(201298);
			enabled = true;
			break;
		case HeadTaskState.CanDeliver:
			sprite = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(201298);
			break;
		case HeadTaskState.Occupy:
			sprite = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(201324);
			break;
		default:
		{
			if (_cur_task_state == HeadTaskState.None && _cur_head_state != ObjHeadState.None)
			{
				sprite = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(201346) + _cur_head_state.ToString().ToLower();
			}
			break;
		}
		}

		if (string.IsNullOrEmpty(sprite))
		{
			_task_state.gameObject.SetActive(false);
			return;
		}

		_task_state.gameObject.SetActive(true);
		mygui_ext.SetSprite(_task_state, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(201116) + sprite);

		// Gray is set on every shown icon, so grey from CanNotDeliver is cleared by the next
		// state; the task_state object needs a Gray component.
		_task_state.GetComponent<Gray>().enabled = enabled;
	}

	/// <summary>
	/// Default stands for the current bar type; type is tested as bit flags, so a value with both
	/// bits set updates both color ids.
	/// </summary>
	public void SetHpColorId(int color_id, HpBarType type = HpBarType.Default)
	{
		if (type == HpBarType.Default)
		{
			type = _hp_bar_type;
		}

		if ((type & HpBarType.Multiple) != 0)
		{
			_multi_hp_color_id = color_id;
		}

		if ((type & HpBarType.Simple) != 0)
		{
			_simp_hp_color_id = color_id;
		}

		UpdateHpBar();
	}
	
	/// <summary>
	/// Stores info and activates the root for each chosen bar, but UpdateHpBar then shows only bars
	/// matching _hp_bar_type that have info, so an explicit type other than the current one just
	/// stores data for later.
	/// </summary>
	public void SetHp(ObjHpInfo info, HpBarType type = HpBarType.Default)
	{
		if (type == HpBarType.Default)
		{
			type = _hp_bar_type;
		}

		if ((type & HpBarType.Multiple) != 0)
		{
			SetActive(_multi_hp_bar_root, true);
			_multi_hp_info = info;
		}

		if ((type & HpBarType.Simple) != 0)
		{
			SetActive(_simp_hp_bar_root, true);
			_simp_hp_info = info;
		}

		UpdateHpBar();
	}

	public void HideHp()
	{
		SetActive(_multi_hp_bar_root, false);
		SetActive(_simp_hp_bar_root, false);
	}

	public void SetHpType(HpBarType type)
	{
		if (type == HpBarType.Default)
		{
			_hp_bar_type = (_multi_hp ? HpBarType.Multiple : HpBarType.Simple);
		}
		else
		{
			_hp_bar_type = type;
		}

		UpdateHpBar();
	}

	/// <summary>
	/// Each bar is rebuilt from its own stored info and color id; a bar with no info yet stays
	/// hidden.
	/// </summary>
	private void UpdateHpBar()
	{
		HpBarType type = _hp_bar_type;

		{
			ObjHpInfo info = _multi_hp_info;
			bool bBarVis = ((type & HpBarType.Multiple) != 0) && (info != null);

			SetActive(_multi_hp_bar_root, bBarVis);
			if (bBarVis)
			{
				// If GetRate gives the plain quotient, then with max 100/50/50 and hp 100/50/0 the
				// fill is 0.75, rbar sits at 0.5 of the width and outs at 0.75.
				long hp_val = info.hp_in + info.hp_mid + info.hp_out;
				long hp_max = info.max_hp_in + info.max_hp_mid + info.max_hp_out;
				float radio = MathUtils.GetRate(hp_val, hp_max);

				float hp_bar_radio = MathUtils.GetRate(info.max_hp_in, hp_max);
				float hp_red_radio = MathUtils.GetRate(info.max_hp_in + info.max_hp_mid, hp_max);

				// Valid ids are 0 to 3; index 3 holds null and is reported here.
				string sprite1 = _mult_hp_sprite_arr[_multi_hp_color_id];
				if (sprite1 == null)
				{
					Log.LogError("메륩蛟눗왯꼇닸瞳：{0}", _multi_hp_color_id);
				}

				RectTransform hp_sp = _multi_hp_bar_arr[0];
				RectTransform rbar = _multi_hp_bar_arr[1];
				RectTransform outs = _multi_hp_bar_arr[2];
				float width = hp_sp.rect.width;
				hp_sp.localScale = new Vector3(radio, 1, 1);
				mygui_ext.SetSprite(hp_sp.GetComponent<Image>(), sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(201116) + sprite1);
				// Marker positions are measured in the fill rect's unscaled width, which
				// localScale does not change.
				mygui_ext.SetAnchoredX(rbar, width * hp_bar_radio, true);
				mygui_ext.SetAnchoredX(outs, width * hp_red_radio, true);
			}
		}

		{
			ObjHpInfo info = _simp_hp_info;
			bool bBarVis = ((type & HpBarType.Simple) != 0) && (info != null);

			SetActive(_simp_hp_bar_root, bBarVis);
			if (bBarVis)
			{
				string sprite1 = _simp_hp_sprite_arr[_simp_hp_color_id];
				if (sprite1 == null)
				{
					Log.LogError("데훙蛟눗왯꼇닸瞳：{0}", _simp_hp_color_id);
				}

				// The simple bar uses only the first layer, hp_in against max_hp_in.
				float radio = MathUtils.GetRate(info.hp_in, info.max_hp_in);
				_simp_hp_bar.localScale = new Vector3(radio, 1, 1);
				mygui_ext.SetSprite(_simp_hp_bar.GetComponent<Image>(), sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(201116) + sprite1);
			}
		}
	}
	
	/// <summary>
	/// The text is always assigned; a null or empty value hides the owner line.
	/// </summary>
	public void SetOwner(string value)
	{
		_owner.text = value;
		bool visible = !string.IsNullOrEmpty(value);
		SetActive(_owner, visible);
	}

	public void SetOwnerColor(Color c)
	{
		_owner.color = c;
	}

	public void HideOwner()
	{
		SetActive(_owner, false);
	}

	/// <summary>
	/// Go must not be null; height becomes the y offset above the target, and CheckUpdate places
	/// the label at once.
	/// </summary>
	public void SetFollow(GameObject go, float height)
	{
		_offset.y = height;
		_follow = go.transform;
		CheckUpdate();		
	}

	/// <summary>
	/// Refreshes only when the height actually changes.
	/// </summary>
	public void SetHeight(float height)
	{
		bool is_same = (_offset.y == height);
		if (is_same)
		{
			return;
		}

		_offset.y = height;

		CheckUpdate();
	}

	/// <summary>
	/// Skipped when hidden, untargeted or when CameraUtils.main is null; otherwise passes the
	/// parent panel's rect size to OnUpdate.
	/// </summary>
	private void CheckUpdate()
	{
		RectTransform panel_rt = _parent;

		bool visible = _visible && (_follow != null);
		if (!visible)
			return;

		Rect panel_rect = panel_rt.rect;
		Vector2 size = panel_rect.size;

		Camera world_camera = CameraUtils.main;
		bool bCanUpdate = (world_camera != null);
		if (!bCanUpdate)
			return;

		OnUpdate(world_camera, size);
	}
	
	/// <summary>
	/// Flags for which bar or bars UpdateHpBar may show.
	/// </summary>
	HpBarType _hp_bar_type;
	
	bool _multi_hp;
	Transform _multi_hp_bar_root;
	RectTransform[] _multi_hp_bar_arr;
	ObjHpInfo _multi_hp_info;
	int _multi_hp_color_id;

	Transform _simp_hp_bar_root;
	Transform _simp_hp_bar;
	ObjHpInfo _simp_hp_info;
	int _simp_hp_color_id;

	//follow owner
	Transform _follow;
	/// <summary>
	/// Only y is ever set, so x and z stay zero.
	/// </summary>
	Vector3 _offset;
	static readonly Vector2 _hide_pos = new Vector2(-1000, -1000);
	static Vector2 s_hide_pos = new Vector2(-1000, -1000);	
	/// <summary>
	/// Indexed by _multi_hp_color_id; the last entry is null.
	/// </summary>
	static string[] _mult_hp_sprite_arr = new string[]
		{sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(201540),
		sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(201560),
		sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(201578),
		null};

	/// <summary>
	/// Indexed by _simp_hp_color_id, which _Init starts at 2.
	/// </summary>
	static string[] _simp_hp_sprite_arr = new string[] 
		{sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(201594),
		sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(201620),
		sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(201644),
		sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(201666)};
}
