/*
 * Lets the player pick one of three buffs in a hero dungeon. ShowBufferList accepts exactly three
 * ids and shows the panel. UpdateUI fills panel1 to panel3 with a sprite and tips, and stores each
 * BufferBase on its panel. A click on a panel applies that buff to the main role, shows its tip,
 * starts the fight and hides.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using mygui2;
using entity;

/// <summary>
/// 英雄副本--职业，新手指引，副本三选一增益buffer界面
/// </summary>
public class HerosBufferPanel : MyPanel2
{
	private List<int> _buffs = null;
	
	/// <summary>
	/// 显示界面，传入buffer的id列表
	/// </summary>
	public static bool ShowBufferList(List<int> buffs)
	{
		// A null list or any count other than three is logged and returns false without creating a
		// panel.
		if (buffs == null || buffs.Count != 3)
		{
			Log.LogError("Buffer List Error");
			return false;
		}
		HerosBufferPanel panel = new HerosBufferPanel();
		panel._buffs = buffs;
		panel.Show();
		return true;
	}
	
	protected override void OnInit()
	{
		base.OnInit();
	}

	protected override void OnShow()
	{
		UpdateUI();
	}

	protected override void OnHide()
	{
	}

	public override bool OnPressBack()
	{
		return true;
	}

	private void UpdateUI()
	{
		int i = 0;
		while (i < 3)
		{
			// i is raised before use, so names run panel1..panel3 while _buffs indexes run 0..2.
			i++;
			string name = "panel" + i.ToString();
			GameObject panel = FindChild(name);

			BufferBase buffer = DB.BufferBaseMap[_buffs[i-1]];
			// Effect ids 123 and 142 get their own sprites, and every other buff gets the default
			// one.
			if (buffer.effect_id == 123)
			{
				panel.SetSprite("ZhiyeShiyongZhe");
			}
			else if (buffer.effect_id == 142)
			{
				panel.SetSprite("ZhiyeLingzhu");
			}
			else
			{
				panel.SetSprite("RenWuJiNengDi");
			}

			panel.SetData(buffer);//用于界面点击判断
			panel.SetText("text_info", buffer.tips);
		}
	}

	protected override void OnClick(string id)
	{
		// Only panel clicks count; the buff comes from the data stored on the clicked object in
		// UpdateUI, and null data is ignored.
		if (!id.StartsWith("panel"))
		{
			return;
		}
		BufferBase buffer = _cur_sender.gameObject.GetData() as BufferBase;
		if (buffer == null)
		{
			return;
		}
		PluginMM.mainRole.GetMainRole().RecvAddBuffer(buffer.id);

		//显示提示信息
		BaseMM.notice.ShowTip(buffer.tips);
		
		//开始战斗
		PluginMM.heros.BeginFight();
		Hide();
	}
}
