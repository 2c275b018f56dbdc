/*
 * Pages through six help pages: OnShow gathers children page1 to page6 and resets to page 1, and
 * the arrow buttons move the index within 1 to 6, each move calling UpdateUI to show one page and
 * the n/6 label.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using mygui2;
using entity;
public class LabaHelpPanel : MyPanel2
{
	private List<UnityEngine.GameObject> _item_list = new List<UnityEngine.GameObject>();
	/// <summary>
	/// 1-based; UpdateUI reads list slot index minus 1.
	/// </summary>
	private int _current_index;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
		base.OnInit();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		this._current_index = 1;
		// Cleared first so each show rebuilds exactly six entries instead of appending more.
		this._item_list.Clear();
		for (int i = 1; i <= 6; i++)
		{
			this._item_list.Add(this.FindChild("page" + i.ToString(), false, true));
		}
		this.UpdateUI();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnHide()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateUI()
	{
		for (int i = 1; i <= 6; i++)
		{
			UnityEngine.GameObject item = this._item_list[i - 1];
			// Only the current page stays active, e.g. index 3 shows page3.
			item.SetActive(i == this._current_index);
		}
		this.SetText("page_text", string.Format("{0}/6", this._current_index));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		if (id == null)
		{
			return;
		}
		if (id == "close_btn")
		{
			this.Hide();
			return;
		}
		if (id == "left_btn")
		{
			bool cond4 = this._current_index <= 1;
			if (cond4)
			{
				return;
			}
			this._current_index--;
			this.UpdateUI();
			return;
		}
		if (id == "right_btn")
		{
			bool cond1 = this._current_index >= 6;
			if (cond1)
			{
				return;
			}
			this._current_index++;
			this.UpdateUI();
		}
	}
}
