/*
 * Runs a single reusable dialog for using Mianzhan items: on show it loads the item's price and
 * owned count and resets the number input to 1 within 1–9. Each input change refreshes a cost
 * label for the shortfall. The buy button passes the chosen number to the petBaowuChipControl
 * model and hides the panel.
 */
using mygui2;
using entity;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UseMianzhanPanel:MyPanel2
{
	/// <summary>
	/// Created lazily on the first ShowMianzhanPanel call and reused afterwards.
	/// </summary>
	private static UseMianzhanPanel panel;

	private EquipBase _euqipbase = null;
	private int _price;
	private int _has_num;

	public static UseMianzhanPanel ShowMianzhanPanel()
	{
		if(panel==null)
		{
			panel=new UseMianzhanPanel();
		}
		panel.Show();
		return panel;
	}

	protected override void OnShow ()
	{
		SetText ("Title",Lang.GetString ("useString3",Lang.GetString ("useString4"),"免战牌"));
		ShowInitData ();
	}

	private void ShowInitData()
	{
		_euqipbase = DB.EquipBaseMap [21010006];
		_price = PluginMM.equipControl.model.GetEquipPrice (_euqipbase.id);
		_has_num = PluginMM.packageControl.model.GetEquipNumberByID (_euqipbase.id,false);
		FindChild<Text> ("huoyuedu",false,true).SetTextByArgs (_has_num);
		NumberInput num_input = FindChild<NumberInput> ("zbz_NumInputBox",false,true);
		num_input.MinValue = 1;
		num_input.MaxValue = 9;
		num_input.Value = 1;
		// Refreshes the cost label to match the freshly reset value of 1.
		OnNumChange ();
	}



	protected override void OnChange (string id)
	{
		if (id == "zbz_NumInputBox")
		{	
			OnNumChange ();
		}
	}

	protected override void OnClick (string id)
	{
		if(id == "btn_buy_equip")
		{	
			UseMaizhan ();
		}
	}

	private void OnNumChange ()
	{
		NumberInput num_input = FindChild<NumberInput> ("zbz_NumInputBox",false,true);
	 	int num = num_input.Value;
		// Above 25, a tip is shown and the value is stepped back by one instead of being clamped.
		if (num > 25) //25份免战牌
		{
			BaseMM.notice.ShowTip (Lang.GetString ("useString7"),false,false);
			num--;
			num_input.Value=num;
			return;
		}
		if (num > _has_num)
		{
			FindChild ("biaotihuang",false,true).SetActive (true);

			// The shortfall is charged at the unit price, for example 5 wanted, 2 owned and price
			// 10 shows 30.
			FindChild<Text> ("biaotihuang",false,true).SetTextByArgs ((num - _has_num) * _price);
		}
		else
		{
			FindChild ("biaotihuang",false,true).SetActive (false);
		}
	}

	//获取当天之后最近的num次中单个免战牌的计算周期
	private DateTime GetExpTimeByOneMianzhan(DateTime current_time, int num, int sec_one)
	{
		// Steps num times by sec_one seconds. A step landing outside that day's 10:00–22:00 window
		// is pushed on by the 12-hour gap: 21:30 plus 3600 seconds is 22:30, which becomes 10:30
		// the next day.
		int day_it = 0;
		DateTime begin;
		DateTime end;
		bool is_in_time = false;
		// A negative count returns current_time unchanged.
		if(num<0) num = 0;
		while (day_it < num)
		{
			current_time = current_time.AddSeconds (sec_one);
			begin = GetStime (current_time);
			end = GetEtime (current_time);
			is_in_time = current_time >= begin && current_time <= end;
			if (!is_in_time)
			{
				current_time += begin.AddDays (1) - end;
			}
			day_it++;
		}
		return current_time;
	}

	private DateTime GetStime(DateTime cur)
	{
		return DateTime.Parse(TimeUtils.Format_Date (cur) + " 10:00:00");
	}
	private DateTime GetEtime(DateTime cur)
	{
		return DateTime.Parse(TimeUtils.Format_Date (cur) + " 22:00:00");
	}

	private bool isInRobTime(DateTime cur)
	{
		DateTime stime = GetStime (cur);
		DateTime etime = GetEtime (cur);
		return cur >= stime && cur <= etime;
	}

	private void UseMaizhan()
	{
		// Reads the current input value without checking it against the owned count.
		int num = FindChild<NumberInput> ("zbz_NumInputBox",false,true).Value;
		PluginMM.petBaowuChipControl.model.SetMianzhan (num);
		Hide ();
	}
}
