/*
 * Lists the choices stored on a package item's equipment record and uses the one the player picks.
 * OnShow rebuilds the list with one row per key/value entry of each table in the record's array,
 * names rows with a running count, and attaches the table to each row. OnClick parses the selected
 * row's name into an index for UseEquip, asking for confirmation first at quality 5 or above.
 * ch_iteminfo must be set before showing.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class SelectBoxPanel : MyPanel2
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
		// Cached here because both OnShow and OnClick work through this list.
		this.m_itemlist = base.FindChild("", false, true).GetComponent<List>();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		// Clears rows from an earlier show so they don't pile up on reopen.
		this.m_itemlist.RemoveAllItems(false);
		EquipBase equipBase = DB.EquipBaseMap[this.ch_iteminfo.equip_id];
		ArrayList arrayList = equipBase.function_value2["属性类型数组"] as ArrayList;
		// The counter runs across all tables, so names stay unique: two tables with one entry each
		// give rows 1 and 2.
		int num = 1;
		Log.LogInfo("数组大小：{0}", new object[]
		{
			arrayList.Count
		});
		for (int i = 0; i < arrayList.Count; i++)
		{
			Hashtable hashtable = arrayList[i] as Hashtable;
			IDictionaryEnumerator enumerator = hashtable.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					DictionaryEntry dictionaryEntry = (DictionaryEntry)enumerator.Current;
					Log.LogInfo("属性id：{0}", new object[]
					{
						dictionaryEntry.Key
					});
					int num4 = Convert.ToInt32(dictionaryEntry.Key);
					int num5 = Convert.ToInt32(dictionaryEntry.Value);
					// Each key is also an equipment id, looked up here for the row title.
					EquipBase equipBase2 = DB.EquipBaseMap[num4];
					GameObject gameObject = this.m_itemlist.AddItem();
					gameObject.name = "" + num;
					equip_ext.SetEquipBoxNoTips(gameObject.FindChild("", false, true), num4, num5, 0, 2, true);
					mygui_ext.SetText(gameObject.FindChild("", false, true), equipBase2.title);
					// Each row stores its whole table, so OnClick sees every entry of it.
					mygui_ext.SetData(gameObject, hashtable);
					num++;
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
		}
		// With no tables there are no rows, so selection is skipped.
		if (arrayList.Count <= 0)
		{
			return;
		}
		((Component)this.m_itemlist).gameObject.GetComponent<ToggleGroup>().SelectItemByIndex(0);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		if (!(id == ""))
		{
			return;
		}
		Toggle toggle = ((Component)this.m_itemlist).gameObject.GetComponent<ToggleGroup>().GetSelectedItem();
		string name = toggle.gameObject.name;
		EquipBase equipBase = DB.EquipBaseMap[this.ch_iteminfo.equip_id];
		// Turns the row's counter name back into the index UseEquip receives.
		int index = StringUtils2.SplitInt(name, "");
		if (equipBase.quality < 5)
		{
			PluginMM.packageControl.model.UseEquip(this.ch_iteminfo, 1, index);
			base.Hide();
			return;
		}
		Hashtable hashtable = mygui_ext.GetData(toggle.gameObject) as Hashtable;
		string text = "";
		IDictionaryEnumerator enumerator = hashtable.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				DictionaryEntry dictionaryEntry = (DictionaryEntry)enumerator.Current;
				int num = Convert.ToInt32(dictionaryEntry.Key);
				int num2 = Convert.ToInt32(dictionaryEntry.Value);
				EquipBase equipBase2 = DB.EquipBaseMap[num];
				// Overwritten per entry, so the prompt shows the last entry only.
				text = equipBase2.title + "" + num2;
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
		CommonMessagePanel.ShowYesNo("", Lang.GetString("是否使用{0}？（在角色背包中对应的该装备将会丢失。）", new object[]
		{
			text
		}), new Action(delegate
		{
			// Runs only on confirmation, using the index captured above.
			PluginMM.packageControl.model.UseEquip(this.ch_iteminfo, 1, index);
			this.Hide();
		}), null, "", 0);
	}

	public ChItemPackage ch_iteminfo;

	private List m_itemlist;
}
