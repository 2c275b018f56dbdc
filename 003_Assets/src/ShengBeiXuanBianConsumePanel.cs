/*
 * Shows a dialog where the player chooses one of two options and an amount in whole units of
 * 1,000,000, then returns both to a caller-supplied callback. ShowPanel fills the fields and shows
 * the panel, OnShow writes the labels and sets the input's bounds, and OnClick handles the option
 * choice, the ±10 buttons and confirmation.
 */
using System;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class ShengBeiXuanBianConsumePanel : MyPanel2
{
	private string name1;

	private string name2;

	public Action<int, int, MyPanel2> callbackFun2;

	private int silver;

	private int remainsilver;

	private int zhenyinid = 0;

	public int maxsilver;

	/// <summary>
	/// Starting at 0 means no option is chosen, so "sure" only shows a tip until one of the
	/// checkboxes is clicked.
	/// </summary>
	protected override void OnInit()
	{
		this.zhenyinid = 0;
	}

	protected override void OnShow()
	{
		mygui_ext.SetText(base.FindChild("ShengBeiXuanBian/XuanZehuanchang_Consume_Lvl/SuperiorLayer/Label_cishu", false, true), this.silver.ToString());
		mygui_ext.SetText(base.FindChild("ShengBeiXuanBian/XuanZehuanchang_Consume_Lvl/SuperiorLayer/Panel_title (1)/NowLevel/Name", false, true), this.name1);
		mygui_ext.SetText(base.FindChild("ShengBeiXuanBian/XuanZehuanchang_Consume_Lvl/SuperiorLayer/Panel_title (1)/NextLevel/Name", false, true), this.name2);
		// num is the smaller of silver and remainsilver millions; e.g. silver 3,500,000 and
		// remainsilver 2 give 2,000,000.
		int num = (this.silver <= this.remainsilver * 1000000) ? this.silver : (this.remainsilver * 1000000);
		// MinValue is forced to 0 unless silver reaches maxsilver and at least one full unit fits;
		// otherwise the input keeps its existing minimum.
		bool flag = this.silver >= this.maxsilver && num >= 1000000;
		if (!flag)
		{
			base.FindChild("ShengBeiXuanBian/XuanZehuanchang_Consume_Lvl/SuperiorLayer/cost", false, true).GetComponent<NumberInput>().MinValue = 0;
		}
		// Integer division turns num into whole units, so the example above allows at most 2.
		base.FindChild("ShengBeiXuanBian/XuanZehuanchang_Consume_Lvl/SuperiorLayer/cost", false, true).GetComponent<NumberInput>().MaxValue = num / 1000000;
	}

	/// <summary>
	/// All display data and the callback are assigned before Show is called.
	/// </summary>
	public static ShengBeiXuanBianConsumePanel ShowPanel(string name1, string name2, int silver, int remainsilver, Action<int, int, MyPanel2> SureCallback)
	{
		ShengBeiXuanBianConsumePanel shengBeiXuanBianConsumePanel = new ShengBeiXuanBianConsumePanel();
		shengBeiXuanBianConsumePanel.name1 = name1;
		shengBeiXuanBianConsumePanel.name2 = name2;
		shengBeiXuanBianConsumePanel.silver = silver;
		shengBeiXuanBianConsumePanel.remainsilver = remainsilver;
		shengBeiXuanBianConsumePanel.callbackFun2 = SureCallback;
		shengBeiXuanBianConsumePanel.Show();
		return shengBeiXuanBianConsumePanel;
	}

	protected override void OnClick(string id)
	{
		Log.LogInfo("accept_Click " + id, new object[0]);
		NumberInput numberInput = base.FindChild<NumberInput>("ShengBeiXuanBian/XuanZehuanchang_Consume_Lvl/SuperiorLayer/cost", false, true);
		if (id == null)
		{
			return;
		}
		if (id == "sure")
		{
			// The callback gets the entered amount, the chosen option (1 or 2) and this panel.
			if (this.zhenyinid == 1 || this.zhenyinid == 2)
			{
				int value = numberInput.Value;
				this.callbackFun2(value, this.zhenyinid, this);
			}
			else
			{
				BaseMM.notice.ShowTip(Lang.GetString("ShengBeiXuanBian_SelectZhenyin"), false, false);
			}
		}
		else if (id == "CheckBox_Sliver")
		{
			// Choosing option 1 moves the highlight effect to quan_01 and clears quan_02, so only
			// the selected marker glows.
			this.zhenyinid = 1;
			GameObject gameObject = base.FindChild("ShengBeiXuanBian/XuanZehuanchang_Consume_Lvl/SuperiorLayer/quan_01", false, true);
			GameObject gameObject2 = base.FindChild("ShengBeiXuanBian/XuanZehuanchang_Consume_Lvl/SuperiorLayer/quan_02", false, true);
			base.PlayEffect("FX/Guide/FX_Guide_01", gameObject, Vector2.zero, 0f, -5);
			base.ClearEffect(gameObject2);
		}
		else if (id == "CheckBox_Silver")
		{
			this.zhenyinid = 2;
			GameObject gameObject = base.FindChild("ShengBeiXuanBian/XuanZehuanchang_Consume_Lvl/SuperiorLayer/quan_02", false, true);
			GameObject gameObject2 = base.FindChild("ShengBeiXuanBian/XuanZehuanchang_Consume_Lvl/SuperiorLayer/quan_01", false, true);
			base.PlayEffect("FX/Guide/FX_Guide_02", gameObject, Vector2.zero, 0f, -5);
			base.ClearEffect(gameObject2);
		}
		else if (id == "win_sub")
		{
			// The buttons change the amount in steps of 10 units.
			numberInput.Value -= 10;
		}
		else if (id == "win_add")
		{
			numberInput.Value += 10;
		}
	}
}
