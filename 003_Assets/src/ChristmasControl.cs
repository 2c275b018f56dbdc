/*
 * Opens the event's panels on request. Each method stores its inputs on a panel held in a field,
 * then shows it through the base class's ShowPanel by reference or through the panel's own Show.
 * The gift panel and the sign panel depend on `model`, so it must be assigned before they are
 * called.
 */
using entity;
using UnityEngine;

public class ChristmasControl : Control
{
	public ChristmasModel model;

	private ChristmasGIftPanel m_giftpanel;

	private GiftSendPanel m_giftsendpanel;

	private ChrismasSnowRewardPanel m_rewardpanel;

	private ChrismasSignPanel m_signpanel;

	private ChrismasSignPanel m_signpanel_zhounian;

	public override void OnAppInit()
	{
	}

	public void showGiftSendPanel(EquipBase baseinfo, ChItemPackage chinfo, int boxid)
	{
		// The panel is built once and then reused, so each call overwrites the inputs set by the
		// previous one.
		if (m_giftsendpanel == null)
		{
			m_giftsendpanel = new GiftSendPanel();
		}
		m_giftsendpanel.base_info = baseinfo;
		m_giftsendpanel.ch_info = chinfo;
		m_giftsendpanel.boxid = boxid;
		base.ShowPanel<GiftSendPanel>(ref m_giftsendpanel, true);
	}

	public void showGiftPanel()
	{
		bool flag = true;
		int serverTimeSec = TimeUtils.GetServerTimeSec();
		// The window excludes the begin second and includes the end second. With begin 100 and end
		// 200, time 100 hides the panel and time 200 shows it.
		if (serverTimeSec <= model.gift_begin_time || serverTimeSec > model.gift_end_time)
		{
			flag = false;
		}
		if (!flag)
		{
			return;
		}
		base.ShowPanel<ChristmasGIftPanel>(ref m_giftpanel, true);
	}

	public void showSnowRewardPanel(int opetype)
	{
		if (m_rewardpanel == null)
		{
			m_rewardpanel = new ChrismasSnowRewardPanel();
		}
		m_rewardpanel.opetype = opetype;
		base.ShowPanel<ChrismasSnowRewardPanel>(ref m_rewardpanel, true);
	}

	public void showsignpanel()
	{
		// A non-empty style name from the model takes precedence over sign_type. Otherwise a
		// sign_type of 2 selects the second panel field.
		if (model.sign_style_name != "")
		{
			m_signpanel = new ChrismasSignPanel(model.sign_style_name);
			m_signpanel.Show();
		}
		else if (model.sign_type != 2)
		{
			m_signpanel = new ChrismasSignPanel(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(263262));
			m_signpanel.Show();
		}
		else
		{
			m_signpanel_zhounian = new ChrismasSignPanel(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(263208));
			m_signpanel_zhounian.Show();
		}
	}
}
