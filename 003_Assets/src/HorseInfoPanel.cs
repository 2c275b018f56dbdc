/*
 * Shows a horse race: OnInit finds one text child for the first-to-second gap and four child rows
 * for the rankings, and SetLeft and SetInfo write formatted text into them, so OnInit must run
 * before either.
 */
using System.Collections.Generic;
using UnityEngine;
using mygui2;

public class HorseInfoPanel : MyPanel2
{
	protected override void OnInit()
	{
		base.OnInit ();
		_left = FindChild ("H01C2IE1", false, true);
		// Clearing first stops a repeated OnInit from adding a second set of four rows.
		_go_list.Clear ();
		for (int index = 1; index <= 4; ++index)
		{
			_go_list.Add (FindChild("S019CE6"+index.ToString(),false,true));
		}
	}

	public void SetLeft(float left)
	{
		// Negative gaps become zero, and the cast cuts off the fraction, so 12.9 shows as 12.
		bool flag = left < 0;
		if (flag)
		{
			left = 0;
		}
		_left.SetText (Lang.GetString ("第一名和第二名差距约<color=red>{0}</color>米", (int)left));
	}

	public void SetInfo(List<HorseTmpRank> info)
	{
		// Reads entries 0 to 3 by index, so a list with fewer than four entries throws. The bet
		// amount is added only when xiazhu is above zero.
		for (int index = 1; index <= 4; ++index)
		{
			HorseTmpRank data = info [index - 1];
			bool flag = data.xiazhu <= 0;
			if (!flag)
			{
				_go_list [index - 1].SetText (string.Format ("第{0}名:<color=yellow>{1}</color>  下注{2}币", data.order_by, data.nick, data.xiazhu));
			}
			else
			{
				_go_list [index - 1].SetText (string.Format ("第{0}名:<color=yellow>{1}</color>", data.order_by, data.nick));
			}
		}
	}

	public override bool OnPressBack()
	{
		return false;
	}

	protected override void OnTerm()
	{
	}

	protected override void OnShow()
	{
	}

	public struct HorseTmpRank
	{
		public int order_by;
		public float distance;
		public string nick;
		public int xiazhu;
	};

	GameObject _left;
	List<GameObject> _go_list = new List<GameObject>();
}
