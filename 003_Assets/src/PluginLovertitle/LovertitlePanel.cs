/*
 * Shows the current lover title and the next one to unlock, with intimacy progress and the
 * matching buttons. OnShow requests fresh data and draws at once from the model's cached values;
 * the reply then triggers a redraw through OnTitleUpdate, which is subscribed from OnInit until
 * OnTerm. Clicks either ask the server to activate the next title or open the flower-sending
 * screen for the lover.
 */
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;

public class LovertitlePanel : MyPanel2
{
	private GameObject m_titleboxGo;

	private GameObject m_fullGo;

	protected override void OnInit()
	{
		this.m_titleboxGo = base.FindChild("viewport_/content/title(Clone)", false, true);
		this.m_fullGo = base.FindChild("1", false, true);
		PluginMM.lovertitle.model.OnTitleUpdate += this.updateveiw;
	}

	protected override void OnTerm()
	{
		PluginMM.lovertitle.model.OnTitleUpdate -= this.updateveiw;
	}

	protected override void OnShow()
	{
		PluginMM.lovertitle.model.SendGetInfo();
		this.updateveiw();
	}

	/// <summary>
	/// Skips work while hidden. Expects page 7 to hold at least one title, since it indexes num -
	/// 1.
	/// </summary>
	private void updateveiw()
	{
		bool visible = base.Visible;
		if (!visible)
		{
			return;
		}
		LovertitleModel model = PluginMM.lovertitle.model;
		List<TitleBase> titleByPage = PluginMM.title.model.GetTitleByPage(7);
		int num = titleByPage.Count;
		Log.LogInfo("Lover title Count:", new object[]
		{
			num
		});
		int lastId = titleByPage[num - 1].id;
		GameObject gameObject2 = this.m_titleboxGo.FindChild("box_b", false, true);
		// box_b holds the current title; title_id 0 hides it and shows the no_title marker
		// instead.
		bool flag = model.title_id == 0;
		if (flag)
		{
			gameObject2.SetActive(false);
			gameObject2.FindChild("label_attrib", false, true).SetText("");
			this.m_titleboxGo.FindChild("no_title", false, true).SetActive(true);
		}
		else
		{
			TitleBase titleBase = DB.TitleBaseMap[model.title_id];
			gameObject2.SetActive(true);
			gameObject2.FindChild("Image", false, true).SetSprite("UI2/title/title_icon_" + titleBase.id);
			this.m_titleboxGo.FindChild("no_title", false, true).SetActive(false);
			gameObject2.FindChild("label_attrib", false, true).SetText(titleBase.ext_attrib_desc);
		}
		GameObject gameObject4 = this.m_titleboxGo.FindChild("box_a", false, true);
		GameObject gameObject3 = base.FindChild("cb", false, true);
		// The next title is the page's first title when none is held, otherwise title_id + 1.
		int id;
		bool flag3 = model.title_id == 0;
		if (flag3)
		{
			id = titleByPage[0].id;
		}
		else
		{
			id = model.title_id + 1;
		}
		// At or past the last id there is nothing left to unlock, so the next-title box, progress
		// and activate button are hidden and the full state is shown.
		bool flag4 = model.title_id >= lastId;
		if (flag4)
		{
			gameObject4.SetActive(false);
			this.m_fullGo.SetActive(true);
			this.m_fullGo.FindChild("label_info", false, true).SetText(Lang.GetString("因情结缘，为爱成痴"));
			base.FindChild("tip_new", false, true).SetActive(false);
			base.FindChild("cb", false, true).SetActive(false);
			gameObject3.SetActive(false);
			base.FindChild("btn_d", false, true).SetActive(false);
		}
		else
		{
			TitleBase titleBase2 = DB.TitleBaseMap[id];
			gameObject4.SetActive(true);
			gameObject4.FindChild("Image", false, true).SetSprite("UI2/title/title_icon_" + titleBase2.id);
			gameObject4.FindChild("label_attrib", false, true).SetText(titleBase2.ext_attrib_desc);
			this.m_fullGo.SetActive(false);
			base.FindChild("tip_new", false, true).SetActive(true);
			gameObject3.SetActive(true);
			int function_value = titleBase2.function_value1;
			gameObject3.FindChild("label_intimacy", false, true).SetText(Lang.GetString("亲密度:{0}/{1}", new object[]
			{
				function_value,
				model.cur_exp,
				function_value
			}));
			// tip and btn_d appear once cur_exp reaches the threshold; btn_b appears only while it
			// is below, so exactly one path is offered.
			gameObject3.FindChild("tip", false, true).SetActive(model.cur_exp >= function_value);
			gameObject3.FindChild("btn_b", false, true).SetActive(model.cur_exp < function_value);
			base.FindChild("btn_d", false, true).SetActive(model.cur_exp >= function_value);
		}
	}

	/// <summary>
	/// btn_d sends the activation request; btn_b opens flower sending to the lover by unique key.
	/// </summary>
	protected override void OnClick(string id)
	{
		bool flag = id == "btn_d";
		if (flag)
		{
			PluginMM.lovertitle.model.SendActive();
		}
		else
		{
			bool flag2 = id == "btn_b";
			if (flag2)
			{
				PluginMM.friend.ShowSendFlower(PluginMM.lovers.model.lovers_info.lover_unique_key);
			}
		}
	}
}
