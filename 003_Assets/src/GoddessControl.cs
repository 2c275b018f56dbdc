using System;
using entity;

/// <summary>
/// 神女: 打开神女界面、神女提示、选择神女/位面、升级道具选择、分解, 扩展神女位
/// </summary>
public class GoddessControl : Control
{
    public GoddessModel model;

    GoddessPanel m_mainpanel;
    GoddessTipPanel m_tippanel;
    GoddessSelectPanel m_selectpanel;
    GoddessChangeTemplePanel m_changetemppanel;
    GoddessTempleSelectPanel m_toolselectpanel;
    GoddessSplitPanel m_splitpanel;

    // page: 打开的分页 (GoddessPanel.PAGE_NAME_xxx), 为空时打开上次的分页
    public void ShowGoddessPanel(string page, int goddess_id)
    {
        if (!string.IsNullOrEmpty(page))
        {
            GoddessPanel.SelectPageid = page;
        }
        ShowPanel<GoddessPanel>(ref m_mainpanel, true);
    }

    public void ShowGoddessTip(int goddess_id)
    {
        GoddessBase baseinfo = DB.GoddessBaseMap[goddess_id];
        if (baseinfo != null)
        {
            ShowGoddessTip(baseinfo);
        }
    }

    public void ShowGoddessTip(GoddessBase baseinfo)
    {
        if (m_tippanel == null)
        {
            m_tippanel = new GoddessTipPanel();
        }
        m_tippanel.goddess_baseinfo = baseinfo;
        ShowPanel<GoddessTipPanel>(ref m_tippanel, true);
    }

    // 选择放入位面 tempid 第 pos 个位置的神女
    public void ShowSelectGod(int tempid, int pos)
    {
        if (m_selectpanel == null)
        {
            m_selectpanel = new GoddessSelectPanel();
        }
        m_selectpanel.curTempid = tempid;
        m_selectpanel.pos_id = pos;
        ShowPanel<GoddessSelectPanel>(ref m_selectpanel, true);
    }

    // 更换位面
    public void ShowSelectTemp(int tempid, int sortid)
    {
        if (m_changetemppanel == null)
        {
            m_changetemppanel = new GoddessChangeTemplePanel();
        }
        m_changetemppanel.curTempid = tempid;
        m_changetemppanel.curSortid = sortid;
        ShowPanel<GoddessChangeTemplePanel>(ref m_changetemppanel, true);
    }

    // 选择用来升级位面的道具, 选好后调用 callback
    public void showSelectUpdateTool(ChTempInfo tempinfo, Action callback)
    {
        if (m_toolselectpanel == null)
        {
            m_toolselectpanel = new GoddessTempleSelectPanel();
        }
        m_toolselectpanel.cur_temp = tempinfo;
        m_toolselectpanel.callback = callback;
        ShowPanel<GoddessTempleSelectPanel>(ref m_toolselectpanel, true);
    }

    public void ShowSplitGod(ChGoddessInfo godinfo)
    {
        if (m_splitpanel == null)
        {
            m_splitpanel = new GoddessSplitPanel();
        }
        m_splitpanel.target_godinfo = godinfo;
        ShowPanel<GoddessSplitPanel>(ref m_splitpanel, true);
    }

    // 签到
    public void ShowSignPanel()
    {
        PluginMM.sign.ShowPanel();
    }

    // 扩展一个神女位
    public void ExtendGodSeat()
    {
        model.SendExtendGod(1);
    }
}
