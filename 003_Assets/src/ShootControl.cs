/*
 * Shows three result or reward panels, each created on first use and cached in its own field so
 * later calls reuse it. Each Show method copies its arguments onto the panel and then calls the
 * inherited ShowPanel by reference with true.
 */
using UnityEngine;

public class ShootControl : Control
{
	public ShootModel model;

	public ShootResPanel m_respanel;

	public BallShootResPanel m_bassrespanel;

	public BallShootRewardPanel m_ballrankpanel;

	public override void OnAppInit()
	{
	}

	public void ShowRespanel(int quality, int equipid, bool ishit, int num)
	{
		// A panel is built only on the first call, and later calls overwrite the values on the
		// cached one.
		if (m_respanel == null)
		{
			m_respanel = new ShootResPanel();
		}
		m_respanel.equipid = equipid;
		m_respanel.quality = quality;
		m_respanel.ishit = ishit;
		m_respanel.num = num;
		// All four values are assigned before this call, so they are already set when ShowPanel
		// receives the panel.
		ShowPanel(ref m_respanel, true);
	}

	public void ShowBallRespanel(bool ishit, int num)
	{
		if (m_bassrespanel == null)
		{
			m_bassrespanel = new BallShootResPanel();
		}
		m_bassrespanel.ishit = ishit;
		m_bassrespanel.num = num;
		ShowPanel(ref m_bassrespanel, true);
	}

	public void ShowBallRankPanel(int sortid)
	{
		if (m_ballrankpanel == null)
		{
			m_ballrankpanel = new BallShootRewardPanel();
		}
		m_ballrankpanel.cur_top_sort_id = sortid;
		ShowPanel(ref m_ballrankpanel, true);
	}
}
