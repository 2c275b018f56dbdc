/*
 * A panel whose only work is setting its money bar's mask on init; showing and clicks do nothing.
 */
using UnityEngine;
using entity;

public class TargetMainPanel : mygui2.MyPanel2
{
	MoneyBarLogic _moneybar;
	
	TargetLogic m_target;
	
 protected override void OnInit()
	{
		_moneybar.MoneyMask = MoneyMask.MedolJade;
	}
	
 protected override void OnShow()
	{
	}

	
 protected override void OnClick(string id)
	{
	}

}
