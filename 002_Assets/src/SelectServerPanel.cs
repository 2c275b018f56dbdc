/*
 * Runs the server picker. OnShow reads the page info, fills the page tabs, draws the recent and
 * last server entries, selects page 1 and fills the server list. Each page's servers come from the
 * model's server_list cache; a page that is not cached triggers a request, and the list is drawn
 * when the model raises OnGetServerList. The "my server" toggle shows the role server list
 * instead, which OnRoleServerUpdate refreshes. Picking any entry hands it to SelectServer and
 * closes the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using mygui2;

public class SelectServerPanel : MyPanel2
{
    public List m_PageList;
    public List m_serverList;
    private GameObject m_serverEmptyGo;
    private Toggle m_myserverToggle;

    /// <summary>
    /// Total server count and servers per page are copied from page info on each show.
    /// </summary>
    private int m_totalnum = 0;
    private int m_totalpage = 0;
    private int m_numPerPage = 0;

    /// <summary>
    /// The current page is 1-based; 0 means there are no pages, and updateServers then leaves the
    /// list empty.
    /// </summary>
    private int m_curpage = 0;

    public SelectServerPanel()
        : base("server_panel")
    {
        _show_mode = ShowMode.ReplaceCurrent;

        BaseMM.login.model.OnGetServerList += updateServers;
        BaseMM.login.model.OnRoleServerUpdate += OnRoleServerResp;
    }

    private void OnRoleServerResp()
    {
        if (!Visible) return;

        // The empty hint appears only when the my-server toggle is on and the role server list has
        // no entries.
        if (BaseMM.login.model.RoleServerList.Count==0 && m_myserverToggle.isOn)
        {
            m_serverEmptyGo.SetActive(true);
        }
        else
        {
            m_serverEmptyGo.SetActive(false);
        }

        udpateLastServer();
        updateServers();
    }

    protected override void OnInit()
    {
        m_PageList = FindChild("pages/pagelist").GetComponent<List>();
        m_serverList = FindChild("severs/list").GetComponent<List>();
        m_serverEmptyGo = FindChild("severs/empty");
        m_serverEmptyGo.SetActive(false);

        m_myserverToggle = FindChild("btn_myserver").GetComponent<Toggle>();
    }

    private void updatePageItem(GameObject item, ServerPageinfo info)
    {
        mygui_ext.SetText(mygui_ext.FindChild(item, "pagename"), info.pagename);
        mygui_ext.SetData(item, info);
    }

    protected override void OnShow()
    {
        PlatformInfo info = MM.game_loader.model.platform;

        // Every show starts on the paged view, not on my servers.
        m_myserverToggle.isOn = false;

        LoginModel m = BaseMM.login.model;
        m_totalnum = m.server_Pageinfo.total_num;   // 服务器总数
        m_numPerPage = m.server_Pageinfo.per_num;   // 一页的数量

        m_totalpage = m.ServerPageList.Count;

        m_PageList.RemoveAllItems();

        m_PageList.UpdateItems(m.ServerPageList, updatePageItem);

        // 上次选中
        udpateLastServer();
        
        m_curpage = 0;
        if(m_totalpage>0 ) {
            m_curpage = 1;
            // The index m_curpage - 1 turns the 1-based page into a list index, so page 1 selects
            // ServerPageList[0].
            m_PageList.SelectItemByData(m.ServerPageList[m_curpage - 1], true, true);
        }

        updateServers();
    }

    private void updateServerItem(GameObject item, ServerInfoRegion info)
    {
        mygui_ext.SetText(mygui_ext.FindChild(item, "name"), info.title);
        SetStatePic(info, mygui_ext.FindChild(item, "state"));

        mygui_ext.SetData(item, info);

        // Only servers with open_flag 1 can be clicked.
        item.GetComponent<Button>().interactable = (info.open_flag == 1);

        GameObject headbox = mygui_ext.FindChild(item, "headbox");
        RoleServerInfo rolerInfo;
        // The head box shows only for a server with a role entry whose level is not 0; a level of
        // 35 displays as "LV.35".
        if (!BaseMM.login.model.RoleServerDic.TryGetValue(info.server_id, out rolerInfo))
        {
            headbox.SetActive(false);  
        }
        else
        {
            if (rolerInfo.level == 0)
            {
                headbox.SetActive(false);
            }
            else
            {
                headbox.SetActive(true);

                string headPic = GetRoleHeadPic(rolerInfo.prof, rolerInfo.gender);
                mygui_ext.SetRawImage(mygui_ext.FindChild(headbox, "head"), headPic);


                mygui_ext.SetText(mygui_ext.FindChild(headbox, "level"), "LV." + rolerInfo.level);
            }
        }

    }

   /// <summary>
   /// Jobs 1 to 3 map to role_N01 for gender 1 and role_N02 for any other gender; job 2 with gender
   /// 0 gives "role_202". Any other job returns null.
   /// </summary>
   public string GetRoleHeadPic(int prof, int gender)
    {
        switch (prof)
        {
            case 1:
                return gender == 1 ? "role_101" : "role_102";
            case 2:
                return gender == 1 ? "role_201" : "role_202";
            case 3:
                return gender == 1 ? "role_301" : "role_302";
            default:
                return null;
        }
    }


    private void udpateAllServerinfo ()
    {
        // 先显示这俩
        udpateLastServer(); 

        updateServers();    // 有缓存显示缓存, 无缓存请求更新
    }

    private void udpateLastServer()
    {
        if (!Visible) return;

        LoginModel m = BaseMM.login.model;

        // The recent entry is always drawn; the last-server row is hidden when there is no last
        // server.
        updateServerItem(FindChild("new/btn_new"), m.server_Pageinfo.recent);

        if (m.last_Server == null)
        {
            FindChild("last").SetActive(false);
        }
        else
        {
            FindChild("last").SetActive(true);
            updateServerItem(FindChild("last/btn_last"), m.last_Server);
        }
    }

    // 分组服信息
    private void updateServers()
    {
        if (!Visible)
        {
            return;
        }

        // The list is cleared first, so an early return still leaves it empty and not stale.
        m_serverList.RemoveAllItems();
        if (m_curpage == 0) return;

        LoginModel m = BaseMM.login.model;
        if (m_myserverToggle.isOn)
        {
            m_serverList.UpdateItems(m.RoleServerList, updateServerItem);
        }
        else
        {
            List<ServerInfoRegion> regions = new List<ServerInfoRegion>();

            // On a cache miss the page is requested and the list stays empty; OnGetServerList
            // later runs updateServers for the current page.
            if (!m.server_list.TryGetValue(m_curpage, out regions))
            {   // 请求getserverinfo
                m.SendGetServerList(m_curpage);
                return;
            }

            m_serverList.UpdateItems(regions, updateServerItem);
        }
    }

    protected override void OnClick(string id)
    {
        if (id == "btn_new")
        {
            BaseMM.login.model.SelectServer(BaseMM.login.model.server_Pageinfo.recent);
            Hide();
        }
        else if (id == "btn_last")
        {
            BaseMM.login.model.SelectServer(BaseMM.login.model.last_Server);
            Hide();
        }
        else if (id.StartsWith("server_item")) // 其他服务器
        {
            // The clicked item's data is the ServerInfoRegion that updateServerItem stored with
            // SetData.
            ServerInfoRegion info = mygui_ext.GetData(_cur_sender) as ServerInfoRegion;
            BaseMM.login.model.SelectServer(info);
            Hide();
        }
    }

    protected override void OnChange(string id)
    {
        if (id == "pagelist")
        {
            // The selected toggle in the page group decides the view: btn_myserver requests the
            // player's servers and redraws from the current role list, and any other tab switches
            // to its page index.
            Toggle item = _cur_sender.GetComponent<ToggleGroup>().GetSelectedItem();
            if (item.name == "btn_myserver")
            {
                LoginModel m = BaseMM.login.model;
                m.SendGetMyserver();
                updateServers();
            }
            else
            {
                ServerPageinfo pageinfo = mygui_ext.GetData(item.gameObject) as ServerPageinfo;
                m_curpage = pageinfo.pageindex;
                // The empty hint belongs to the my-server view, so it is hidden when a numbered
                // page is chosen.
                m_serverEmptyGo.SetActive(false);
                updateServers();
            }
        }
    }

    private void SetStatePic(ServerInfoRegion info, GameObject stateGo)
    {
        // A hot value of 1 uses the huobao sprite and any value above 1 uses the xingqu sprite.
        // Zero or below hides the state object.
        if (info.hot == 1)
        {
            mygui_ext.SetSprite(stateGo, "login/img_huobao");
        }
        else if (info.hot > 1)
        {
            mygui_ext.SetSprite(stateGo, "login/img_xingqu");
        }
        else
        {
            stateGo.SetActive(false);
        }
    }
}
