/*
 * Drives a VIP panel that shows the player's VIP level, their recharge progress toward the next
 * level, and a browsable page of privileges and reward items for a chosen level. OnInit finds the
 * widgets and fills a paged list with one empty page per level from 0 to 12. OnShow picks the
 * level to browse, and UpdateUI refreshes the progress widgets before handing off to
 * UpdateVipTequan. The left and right buttons change the browsed level and call UpdateVipTequan
 * again, which builds a page's privilege text the first time that page is viewed.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using mygui2;
using UnityEngine.UI;
using UnityEngine;
using entity;

public partial class VipLogic : UILogic
{
	#region UI关联

	private ArtText _viplevel;
	private VipControl _ctrl;
	
	#endregion

	private ClipSlider _slider;
	private List _tequan_list;

	/// <summary>
	/// Level currently browsed, kept within 0 to 12; it can differ from the player's real VIP
	/// level.
	/// </summary>
	private int _current_vip_text;
	private SimpleEffect _effect;

	protected override void OnInit()
	{
		_ctrl = PluginMM.vip;

		_slider = FindChild<ClipSlider>("Label_vipjingyantiao", false, true);
		_viplevel = FindChild<ArtText>("viplevel", false, true);
		_tequan_list = FindChild<List>("list_vipxinxi", false, true);

		InitTeQuan();
	}

	protected override void OnShow()
	{
		// Opens one level above the player's, capped at 12; for example, level 4 opens page 5, and
		// level 12 stays on page 12.
		_current_vip_text = PluginMM.vip.VipLevel + 1;
		if (_current_vip_text > 12)
			_current_vip_text = 12;
		UpdateUI();
	}

	private void UpdateUI()
	{
		int VipLv = PluginMM.vip.VipLevel;
		_viplevel.text = VipLv.ToString();

		if (VipLv < 12)
		{
			SetActive("Label_chongzhijinrubufenchong", true);
			// Gold still needed is the next level's threshold minus the total paid; for example, a
			// threshold of 1000 with 600 paid shows 400.
			SetText("Label_chongzhijinrubufenchong", Lang.GetString("597949",
				(_ctrl.GetVipVoucherGold(VipLv + 1) - PluginMM.role.model.role.pay_gold_total),
				(VipLv + 1)));

			int pay_gold_total = PluginMM.role.model.role.pay_gold_total;
			int ToNext = _ctrl.GetVipVoucherGold(VipLv + 1);
			SetActive("Label_vipjingyantiaozi", true);
			SetText("Label_vipjingyantiaozi", string.Format("{0}/{1}", pay_gold_total, ToNext));
			// Casting to float avoids integer division; for example, 600/1000 gives 0.6 instead of
			// 0.
			_slider.Value = (float)pay_gold_total / (float)ToNext;
		}
		else
		{
			SetActive("Label_chongzhijinrubufenchong", false);
			_slider.Value = 1;
			SetActive("Label_vipjingyantiaozi", false);
		}

		UpdateVipTequan(false);
	}

	void UpdateVipTequan(bool play_anim)
	{
		// Stops the earlier highlight effect so that a page without one shows none.
		if (_effect != null)
		{
			_effect.StopNow();
		}

		SetText("LabelVIPdesc", Lang.GetString("597937", _current_vip_text));
		CheckTequanText(_current_vip_text);
		_tequan_list.MoveToItem(_current_vip_text, false, play_anim);
		SetText("LabelVIPdesc", Lang.GetString("597938", _current_vip_text));

		List list = FindChild<List>("list_vipshuxing", false, true);
		List<EquipItem> items = new List<EquipItem>();

		Hashtable dic = null;
		// The entry's value2 table is keyed by profession id as a string, and each value is a list
		// of [item id, count] pairs.
		VipBase ba = PluginMM.vip.GetVipBase(_current_vip_text, 4);
		if (ba != null)
		{
			dic = ba.value2;
		}

		int profession = PluginMM.role.model.role.prof;
		string key = profession.ToString();

		SetActive("btn_left", _current_vip_text != 0);
		// Players at level 5 or below can browse only up to page 9; this matches the clamp in
		// OnClick.
		if (PluginMM.vip.VipLevel > 5)
			SetActive("btn_right", _current_vip_text < 12);
		else
			SetActive("btn_right", _current_vip_text < 9);

		if (ba != null && dic != null && dic.ContainsKey(key))
		{
			ArrayList values = (ArrayList)dic[key];
			foreach (ArrayList arrayList in values)
			{
				EquipItem item = new EquipItem();
				item.equip_id = ConvertUtils.ToInt(arrayList[0].ToString());
				item.stack_num = ConvertUtils.ToInt(arrayList[1].ToString());

				items.Add(item);
			}
		}
		list.UpdateItems<EquipItem>(items, InitEquipItem, 0);

		GameObject obj = list.GetItem(0);
		// The first reward item gets one effect on pages 7 to 10 and another above 10.
		if (_current_vip_text >= 7 && _current_vip_text <= 10)
		{
			_effect = PlayEffect("FX_xuanzhong2", obj, Vector2.zero, 0f, -5);
		}
		else if (_current_vip_text > 10)
		{
			_effect = PlayEffect("bg", obj, Vector2.zero, 0f, -5);
		}
	}

	void InitTeQuan()
	{
		List<int> Datalist = new List<int>();
		// Thirteen entries whose index equals the VIP level, so GetItem(level) returns that
		// level's page.
		for (int i = 0; i <= 12; i++)
		{
			Datalist.Add(i);
		}
		_tequan_list.UpdateItems<int>(Datalist, InitTequanText, 0);
	}

	void InitTequanText(GameObject go, int i)
	{
		// Text starts null so that CheckTequanText finds it empty and fills it on first view.
		go.SetText("Label_viprichang", null);
		go.SetData(i);
	}

	void InitEquipItem(GameObject go, EquipItem equip_info)
	{
		go.SetEquipBoxUI(equip_info.equip_id, equip_info.stack_num,
			 0, equip.EquipItemAction.SHOW_TIPS, true, false, true, -1);
	}

	void CheckTequanText(int vip_level)
	{
		GameObject go = _tequan_list.GetItem(vip_level);
		ITextOwner text = mygui_ext.FindTextOwner(mygui_ext.FindChild(go, "Label_viprichang", false, true));
		// Already-built pages are reused without rebuilding.
		if (string.IsNullOrEmpty(text.text))
		{
			StringBuilder desc = new StringBuilder();
			List<VipBase> list = new List<VipBase>();
			foreach (VipBase value in DB.VipBaseList)
			{
				bool tagFunc;
				if (value.func_open_id <= 0)
					tagFunc = true;
				else
					tagFunc = PluginMM.func_open.IsFuncOpen(value.func_open_id);

				bool tagVipLV;
				if (value.level == _current_vip_text)
					tagVipLV = true;
				else
					tagVipLV = false;

				if (tagVipLV && tagFunc && value.is_show == 1)
				{
					list.Add(value);
				}
			}
			list.Sort(_SortTips);
			int i = 1;
			foreach (VipBase item in list)
			{
				// Privilege lines are numbered only when the language is not "cn"; the trailing
				// tip line is always numbered.
				if (BuilderConfig.lang_id != "cn")
				{
					desc.Append(i);
					desc.Append(".");
				}
				var desc_str = EntityUtils.ParseField(item, "desc");
				desc.Append(desc_str);
				desc.Append("\n");
				i++;
			}
			if (vip_level > 0)
			{
				desc.Append(i);
				desc.Append(".");
				desc.Append(Lang.GetString("vip_tequan_tip"));
				desc.Append("\n");
			}
			go.SetText("Label_viprichang", desc.ToString());
		}
	}
	/// <summary>
	/// Returns 1 when order_by values are equal and never returns 0.
	/// </summary>
	private static int _SortTips(object a, object b)
	{
		int result;
		if ((a as VipBase).order_by >= (b as VipBase).order_by)
			result = 1;
		else
			result = -1;
		return result;
	}

	protected override void OnClick(string id)
	{
		if (id == "btn_left")
		{
			if (_current_vip_text <= 0)
				return;
			_current_vip_text--;
			UpdateVipTequan(true);
		}
		else if (id == "btn_right")
		{
			if (_current_vip_text >= 12)
				return;
			_current_vip_text++;
			// Keeps players at level 5 or below from browsing past page 9.
			if (PluginMM.vip.VipLevel <= 5 && _current_vip_text > 9)
			{
				_current_vip_text = 9;
			}
			UpdateVipTequan(true);
		}
		else if (id == "Button_chongzhi")
		{
			PluginMM.voucher.ShowPanel("213621");
		}
	}
}
