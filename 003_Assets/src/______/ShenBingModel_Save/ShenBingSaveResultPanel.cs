/// <summary>
/// Shows one xilian_info entry's saved effects, chosen by a 1-based sort id, as a list padded with
/// empty slots up to the save maximum. ShowResultPanel creates and shows the panel, and OnInit
/// finds the list. OnShow subscribes UpdateUI to XiLianInfoChangeEvent and OnHide unsubscribes it,
/// so the list redraws on model changes only while the panel is visible. UpdateUI fills rows
/// through OnInitItem. Clicking "empty" or "save" on a row asks for confirmation, then calls
/// RemoveSave or ConfirmSave for that row's effect.
/// </summary>
public class ShenBingSaveResultPanel : mygui2.MyPanel2
{
	private UnityEngine.UI.List _item_list;

	private PackShenbing.xilian_info _cur_info;

	private int _sort_id;

	public static void ShowResultPanel(int sort_id)
	{
		global::ShenBingSaveResultPanel shenBingSaveResultPanel = new global::ShenBingSaveResultPanel();
		shenBingSaveResultPanel._sort_id = sort_id;
		shenBingSaveResultPanel.Show();
	}

	protected override void OnInit()
	{
		base.OnInit();
		this._item_list = base.FindChild<UnityEngine.UI.List>("save_list", false, true);
	}

	protected override void OnShow()
	{
		PluginMM.shenbing.model.XiLianInfoChangeEvent += new Action(this.UpdateUI);
		this.UpdateUI();
	}

	protected override void OnHide()
	{
		// A new delegate with the same target and method still removes the handler that OnShow
		// added.
		PluginMM.shenbing.model.XiLianInfoChangeEvent -= new Action(this.UpdateUI);
	}

	private void UpdateUI()
	{
		// The sort id is 1-based, so sort id 3 reads infos[2]; the assert checks that the entry at
		// that position carries the same sort id.
		global::PackShenbing.xilian_info xilian_info = PluginMM.shenbing.model.xilian_info.infos[this._sort_id - 1];
		global::Assert.AssertTrue(xilian_info.sort_id == this._sort_id, "sort_id数据不对！");
		this._cur_info = xilian_info;
		base.SetText("text_addi", global::Lang.GetString("lang_shenbing_save_addi", new object[]
		{
			global::ShenBingModel.GetEffectStr(xilian_info.addi_effect, "+")
		}));
		System.Collections.Generic.List<PackShenbing.xilian_effects> list = new System.Collections.Generic.List<PackShenbing.xilian_effects>();
		if (xilian_info.save_effects != null)
		{
			using (System.Collections.Generic.List<PackShenbing.xilian_effects>.Enumerator enumerator = xilian_info.save_effects.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					global::PackShenbing.xilian_effects item = enumerator.Current;
					list.Add(item);
				}
			}
		}
		int num = PluginMM.shenbing.GetSaveMaxCount();
		// Null entries pad the list to the maximum: with 2 saved effects and a maximum of 4, two
		// null slots are added.
		while (list.Count < num)
		{
			list.Add(null);
		}
		this._item_list.UpdateItems<global::PackShenbing.xilian_effects>(list, new Action<UnityEngine.GameObject, global::PackShenbing.xilian_effects>(this.OnInitItem), 0);
		int num2 = PluginMM.role.model.role.vip;
		// Slots are numbered from 1. This pass must run after UpdateItems, because it overwrites
		// the "none" text that OnInitItem set. It does so only on empty slots whose opening vip
		// level is above the role's vip.
		for (int i = 1; i <= num; i++)
		{
			if (list[i - 1] != null)
			{
				continue;
			}
			int openVipLevel = PluginMM.shenbing.GetSaveOpenVipLevel(i);
			if (openVipLevel <= num2)
			{
				continue;
			}
			string itemName = "none";
			string text = "lang_openvip";
			object[] array = new object[1];
			array[0] = openVipLevel;
			global::mygui_ext.SetText(this._item_list.GetItem(i - 1), itemName, global::Lang.GetString(text, array));
		}
	}

	private void OnInitItem(UnityEngine.GameObject item, PackShenbing.xilian_effects info)
	{
		// A null entry shows only the "none" text and hides the effect text and both buttons.
		bool flag = info == null;
		if (flag)
		{
			global::mygui_ext.SetActive(item, "effect", false, true);
			global::mygui_ext.SetActive(item, "save", false, true);
			global::mygui_ext.SetActive(item, "empty", false, true);
			global::mygui_ext.SetActive(item, "none", true, true);
			global::mygui_ext.SetText(item, "none", global::Lang.GetString("lang_shenbing_empty"));
		}
		else
		{
			global::mygui_ext.SetActive(item, "effect", true, true);
			global::mygui_ext.SetActive(item, "save", true, true);
			global::mygui_ext.SetActive(item, "empty", true, true);
			global::mygui_ext.SetActive(item, "none", false, true);
			global::mygui_ext.SetText(item, "effect", global::ShenBingModel.GetEffectStr(info, "+"));
			// The effect is attached to the row so OnClick can recover it with FindData.
			global::mygui_ext.SetData(item, info);
		}
	}

	protected override void OnClick(string id)
	{
		if (id == "empty")
		{
			global::PackShenbing.xilian_effects xilian_effects = global::mygui_ext.FindData<global::PackShenbing.xilian_effects>(this._cur_sender);
			if (xilian_effects == null)
			{
				return;
			}
			// The index is taken when the button is clicked. The confirm callback uses that index
			// together with the save count at confirm time.
			int idx = this._cur_info.save_effects.IndexOf(xilian_effects);
			global::CommonMessagePanel.ShowYesNo("", global::Lang.GetString("lang_shenbing_confirm_remove"), new Action(() =>
			{
				PluginMM.shenbing.model.RemoveSave(this._cur_info.sort_id, idx, this._cur_info.save_effects.Count);
			}), null, "", 0);
		}
		else if (id == "save")
		{
			global::PackShenbing.xilian_effects xilian_effects = global::mygui_ext.FindData<global::PackShenbing.xilian_effects>(this._cur_sender);
			if (xilian_effects == null)
			{
				return;
			}
			int idx = this._cur_info.save_effects.IndexOf(xilian_effects);
			string content = "";
			object[] array = new object[1];
			array[0] = global::TipsUtils.GetConsumeTips(PluginMM.equipControl.model.GetEquipPrice("shen_up", 99999), true);
			global::CommonMessagePanel.ShowYesNo(content, global::Lang.GetString("lang_shenbing_confirm_save", array), new Action(() =>
			{
				PluginMM.shenbing.model.ConfirmSave(this._cur_info.sort_id, idx);
				// The panel closes only after a confirmed save; a removal leaves it open, and the
				// change event redraws it.
				this.Hide();
			}), null, "", 0);
		}
	}
}
