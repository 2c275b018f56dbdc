/*
 * Shows the result panel after a guild dragon attack: damage dealt, gold earned with an optional
 * multiplier label, the dragon's level, and an experience bar that animates from the pre-attack
 * fill to the current fill over two seconds. OnShow reads the shared dragon model and the level
 * table, sets the texts and starts the tween. Both the back key and the back button leave the
 * scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using mygui2;
using UnityEngine.UI;

public class GangDragonRes : MyPanel2
{
	/// <summary>
	/// When set before the panel shows, plays the level-up effect and reveals the upgrade-reward
	/// button.
	/// </summary>
	public bool growup = false;

	ClipSlider m_expGo;
	Text m_expText;

	protected override void OnInit()
	{
		m_expGo = FindChild("exp/green", false, true).GetComponent<ClipSlider>();
		m_expText = FindChild("exp/exp_label", false, true).GetComponent<Text>();
	}

	public override bool OnPressBack()
	{
		PluginMM.scene.CurrentBehavior.OnClickLeave();
		return true;
	}

	protected override void OnShow()
	{
		GangdragonModel dragonmodel = PluginMM.gangdragon.model;

		SimpleEffect effect;
		if (growup)
			effect = PlayEffect("dragon_growup", gameObject, Vector2.zero, 5f, -5);

		FindChild("up_button",false,true).SetActive(growup);
		mygui_ext.SetText(FindChild("denminator",false,true),GangUtil.GetNumString(dragonmodel.harm));

		if (dragonmodel.multi_times != 1)
		{
			mygui_ext.SetText(FindChild("value",false,true),dragonmodel.get_gold.ToString());
			mygui_ext.SetText(FindChild("sbg",false,true),Lang.GetString("gangdragon.multi")+dragonmodel.multi_times);
		}
		else
		{
			mygui_ext.SetText(FindChild("value",false,true),dragonmodel.get_gold.ToString());
			mygui_ext.SetText(FindChild("sbg",false,true),"");
		}

		// Level is 1-based, so level 1 reads row 0; upgrade_harm is the damage that fills the bar
		// at this level.
		long upharm = DB.GangDragonList[dragonmodel.dragon_level-1].upgrade_harm;

		// Shows the contribution unless the dragon is at the last table level with its bar full,
		// in which case the no-damage text is shown instead.
		if (dragonmodel.dragon_level != DB.GangDragonList.Count || dragonmodel.leftharm < upharm)
			mygui_ext.SetText(FindChild("gxz",false,true),Lang.GetString("gangpanel.contribution")+GangUtil.getExp(dragonmodel.harm));
		else
			mygui_ext.SetText(FindChild("gxz",false,true),Lang.GetString("gangdragon.nohurt"));

		mygui_ext.SetText(FindChild("gxz/value",false,true),Lang.GetString("gangpanel.reserver")+dragonmodel.dragon_level);

		m_expGo.Value = (float)dragonmodel.leftharm/(float)upharm;
		long fenzi = GangUtil.getExp(dragonmodel.leftharm);
		long fenmu = GangUtil.getExp(upharm);
		// Keeps a partly filled bar from reading as full when rounding makes both numbers equal,
		// e.g. 99/99 becomes 99/100.
		if (m_expGo.Value < 1f && fenzi == fenmu)
			fenmu++;
		m_expText.text = fenzi+"/"+fenmu;

		updateExpBar(fenzi,fenmu);
	}

	private void updateExpBar(long fenzi,long fenmu)
	{
		StartTask("exp_update",expEffect(fenzi,fenmu));
	}

	IEnumerator expEffect(long fenzi,long fenmu)
	{
		GangdragonModel model = PluginMM.gangdragon.model;
		long cur_updateharm;

		cur_updateharm = DB.GangDragonList[model.dragon_level-1].upgrade_harm;

		long lastvalue = 0;
		// The bar starts from the fill before this attack's damage; if the damage exceeds the
		// current remainder, it starts from empty.
		if (model.harm <= model.leftharm)
			lastvalue = model.leftharm - model.harm;

		float start_rate = (float)lastvalue/(float)cur_updateharm;
		float cur_rate = (float)model.leftharm/(float)cur_updateharm;

		Action act = delegate() {
			m_expGo.Value = (float)model.leftharm/(float)cur_updateharm;
			mygui_ext.SetText(m_expText,fenzi+"/"+fenmu);
		};
		// Runs if the task is left, so the bar and text land on their final values.
		Task.SetLeave(act);

		float runtime = TweenUtils.GetTimeNow(true);

		float rate;
		float cur_value;
		long cur_fenmu2;

		while(true)
		{
			rate = TweenUtils.GetRate(runtime,true,2f);

			cur_value = Mathf.Lerp(start_rate,cur_rate,rate);

			m_expGo.Value = cur_value;
			// The numerator scales with the bar, e.g. fenmu 200 at value 0.5 shows 100/200.
			cur_fenmu2 = (long)(fenmu*m_expGo.Value);

			mygui_ext.SetText(m_expText,cur_fenmu2+"/"+fenmu);

			if (rate >= 1f)
			{
				break;
			}
			else
			{
				yield return null;
			}
		}
	}



	protected override void OnClick(string id)
	{
		if (id == "btn_back")
		{
			PluginMM.scene.CurrentBehavior.OnClickLeave();
			return;
		}

		if (id == "up_button")
		{
			PluginMM.gangdragon.ShowUpReward();
			return;
		}
	}
}
