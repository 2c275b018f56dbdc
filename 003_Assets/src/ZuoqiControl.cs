/*
 * Opens the mount panels, each through ShowPanel with a stored panel field; the main panel is
 * built at app start, and the reward panel is created on demand.
 */
using UnityEngine;


// ControlClass
public class ZuoqiControl : Control
{
    #region 变量
    public ZuoqiModel model;
    public ZuoqiPanel m_mainpanel;
    ZuoqiListPanel m_listpanel;
    ZuoqiRewardListPanel m_rewardlistpanel;
    #endregion

    #region 逻辑

    public override void OnAppInit()
    {
        this.m_mainpanel = new ZuoqiPanel();        
    }

    public void ShowZuoqiPanel()
    {
        ShowPanel<ZuoqiPanel>(ref this.m_mainpanel, true);
    }

    public void ShowZuoqiList()
    {
        ShowPanel<ZuoqiListPanel>(ref this.m_listpanel, true);
    }

    public void ShowZuoqiReward( int sortid )
    {
        // The reward panel must exist here so its sort id can be set before ShowPanel receives it.
        if (null == this.m_rewardlistpanel)
        {
            this.m_rewardlistpanel = new ZuoqiRewardListPanel();
        }
        this.m_rewardlistpanel.toplist_sortid = sortid;
        ShowPanel<ZuoqiRewardListPanel>(ref this.m_rewardlistpanel, true);
    }
    #endregion
}
