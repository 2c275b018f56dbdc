/*
 * Shows the secret order view for one order type, taken from order_type. On show it asks the model
 * for data and then redraws from what the model already holds. It redraws again when the model
 * raises its scratch or update events. Each redraw hides the content until info exists, then fills
 * in the rank, hint and award text, a ticking countdown and the reward list, based on status.
 * Clicks either open the card panel for the same type or send the typed text as a crack attempt.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using mygui2;

public class SecretOrderLogic : mygui2.UILogic
{
	public OpeActivityMenu opeinfo;
	PackSecretOrder.B2C_SECRET_ORDER_CRACKED m_info;
	public int order_type;

	void OnScrachResp(int index)
	{
		updateview();
	}

	SecretOrderModel m_model;
	GameObject contentGo;

	/// <summary>
	/// The handlers added here are removed in OnTerm, and both of them call the same redraw.
	/// </summary>
	protected override void OnInit()
	{
		m_model = PluginMM.secretorder.model;
		contentGo = FindChild("content");
		m_model.OnScrachResp += OnScrachResp;
		m_model.OnSecretUpdate += updateview;
	}

	protected override void OnTerm()
	{
		m_model.OnScrachResp -= OnScrachResp;
		m_model.OnSecretUpdate -= updateview;
	}

	protected override void OnShow()
	{
		// The request goes out before the redraw, so the first redraw may find no info and leave
		// the content hidden until the model raises OnSecretUpdate.
		PluginMM.secretorder.model.SendInfo(order_type);
		updateview();
	}

	void updateview()
	{
		// Events that arrive while the view is hidden are ignored, because OnShow redraws when it
		// opens.
		if (!Visible) return;

        InputField text_name = mygui_ext.FindChild(contentGo, "input/InputField").GetComponent<InputField>();
		// The input is cleared on every redraw and filled with the stored content only when status
		// is 1 or 2.
		text_name.text = "";

		m_info = m_model.GetInfo(order_type);
		contentGo.SetActive(false);

		if (m_info == null)
		{
			return;
		}

		contentGo.SetActive(true);

		if (m_info.status != 1 && m_info.status != 2)
		{
			mygui_ext.SetText(mygui_ext.FindChild(contentGo, "Text_rank"), Lang.GetString("secret_order_no_open"));
		}
		else
		{
			mygui_ext.SetText(mygui_ext.FindChild(contentGo, "Text_rank"), Lang.GetString("secret_order_my_rank", m_info.rank));
			text_name.text = m_info.content;
		}

		int time_left = m_info.end_time - TimeUtils.GetServerTimeSec();
		// The complete button appears only for status 0 with time left. For example, end_time 1000
		// at server time 990 leaves 10 seconds, so the button shows.
		mygui_ext.FindChild(contentGo, "btn_complete").SetActive(m_info.status == 0 && time_left > 0);

        GameObject text_hint = mygui_ext.FindChild(contentGo, "Text_hint");
		text_hint.SetActive(m_info.status != 0);

		if (m_info.status == 1)
		{
			mygui_ext.SetText(text_hint, Lang.GetString("secret_order_top"));
		}
		else if (m_info.status == 2)
		{
			mygui_ext.SetText(text_hint, Lang.GetString("secret_order_no_rank", m_info.top_n));
		}

        mygui_ext.SetText(mygui_ext.FindChild(contentGo, "Text_award"), Lang.GetString("secret_order_award_count", m_info.top_n, m_info.can_award_num, m_info.top_n));

		mygui_ext.SetDynText(mygui_ext.FindChild(contentGo, "Image_bg/act_time").GetComponent<Text>(), updateActTime, null, 0.5f);

        List content = mygui_ext.FindChild(contentGo, "content/list").GetComponent<List>();
		content.RemoveAllItems(false);
		foreach (System.Collections.DictionaryEntry vKvp in m_info.reward_equips)
		{
			int equip = (int)vKvp.Key;
			int num = (int)vKvp.Value;

			GameObject box = content.AddItem();
			equip_ext.SetEquipBoxUI(box, equip, num, 0, 2, true, false, true, -1);
		}

		SetActive("menu/btn_card_take", m_info.rank == 0);
	}

	/// <summary>
	/// SetDynText calls this every 0.5 seconds. Once time runs out it also hides the complete
	/// button, and with no info it formats zero.
	/// </summary>
	string updateActTime(Text text, object data)
	{
		int time_left = 0;

		if (m_info != null)
		{
			time_left = m_info.end_time - TimeUtils.GetServerTimeSec();

			if (time_left <= 0)
			{
				mygui_ext.FindChild(contentGo, "btn_complete", false, true).SetActive(false);
			}
		}

		return TimeUtils.Format_Time_By_Seconds(time_left, true);
	}

	protected override void OnClick(string id)
	{
		if (id == "menu/btn_card_take")
		{
			PluginMM.secretorder.ShowCardpanel(order_type);
		}
		else if (id == "btn_complete")
		{
			string txt = mygui_ext.FindChild(contentGo, "input/InputField").GetComponent<InputField>().text;
			// Empty text shows a tip instead of sending the crack request.
			if (txt != "")
            {
                PluginMM.secretorder.model.SendCrack(order_type, txt);
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString("hint_needmore"), false, false);
            }
		}
	}
}
