/*
 * Runs a leaderboard panel that lists toplist members for the current sort id and shows the
 * selected member's real appearance in a 3D room. Toplist updates from the control's model and
 * avatar replies from the fengbei model both refresh the list and the role view, but only while
 * the panel is visible. OnInit subscribes both handlers and creates the room and list, so it must
 * run before any refresh. OnTerm undoes both. Appearance is requested lazily, and a new request is
 * forced whenever the selected member's gcid changes.
 */
using System;

/// <summary>
/// 风杯排行榜界面模块逻辑
/// </summary>
public class FengbeiLogic : mygui2.UILogic
{
    // 排行榜相关服务
    private ToplistControl _toplist_ctrl;
    // 当前页签
    private int _cur_sort_id = 0;
    // 第一名的外观显示(真实外观显示)
    private GuiAppearRoom m_roleRoom;
    /// <summary>
    /// List control found in OnInit and filled by updateMemberItems; each item carries its
    /// ToplistMember through SetData.
    /// </summary>
    private UnityEngine.UI.List m_toplist;
    private PackCenterToplist.CenterCharacterAppear m_roleinfo;
    /// <summary>
    /// Gcid of the member whose appearance was last queried; it starts at 0, so the first member
    /// with a nonzero gcid always triggers a request.
    /// </summary>
    private UInt64 m_last_rolegcid;

    /// <summary>
    /// True only when the toplist for the current sort id has at least one member; it gates the
    /// role view and the no_more_data hint.
    /// </summary>
    private bool m_data_valid;

    private void OnToplistupdate()
    {
        // The list is refreshed first so that the selected item's data exists before upateRoleInfo
        // reads it.
        if (!Visible)
            return;

        updateMemberItems();
        upateRoleInfo(false);
    }

    private void OnRoleUpdate()
    {
        //ui可能是在每次点击排行榜项目时销毁的，所以外观信息如果还没获取到，而这个时候人物信息回包回来的话可能出现本界面还不可见的情况
        if (!Visible)
            return;

        upateRoleInfo(false);
    }

    protected override void OnInit()
    {
        // These subscriptions are mirrored by the removals in OnTerm; without those, the handlers
        // would still fire after the panel ends.
        _toplist_ctrl.model.ToplistUpdateEvent += OnToplistupdate;
        PluginMM.fengbei.model.OnRoleAvatorUpdate += OnRoleUpdate;
        //初始化第一名相关
        m_roleRoom = CustomRoom.CreateRoom<GuiAppearRoom>("roomslide");

        m_roleRoom.SetImage(FindChild<UnityEngine.UI.RawImage>("first_back/role/img_role", false, true));
        m_roleRoom.SetTouchArea(FindChild("first_back/role/img_control", false, true));

        m_roleRoom.ViewType = AppearViewType.All;
        m_roleRoom.SetCameraAdjust(0.9f, -1.2f, -7.3f);
        m_roleRoom.RotateY = 0.0f;

        //列表
        m_toplist = FindChild("list0", false, true).GetComponent<UnityEngine.UI.List>();
    }

    /// <summary>
    /// 界面出来的时候重新查询一次
    /// </summary>
    protected override void OnShow()
    {
        // The panel queries once on every show, then redraws at once from whatever GetToplistInfo
        // returns; a later ToplistUpdateEvent redraws again.
        _toplist_ctrl.GetToplistInfo(_cur_sort_id, false);

        updateMemberItems();
        upateRoleInfo(true);
    }

    protected override void OnChange(string id)
    {
        // Only the role view is refreshed here, with a forced avatar request; _cur_sort_id is not
        // changed, so the list keeps the same sort id.
        if (id == "tabs")
        {
            upateRoleInfo(true);
            return;
        }
    }

    protected override void OnScrollReachEdge(string id, UnityEngine.EventSystems.MoveDirection dir)
    {
        if (id == "list0" && dir == UnityEngine.EventSystems.MoveDirection.Down)
        {
            _toplist_ctrl.GetToplistInfo(_cur_sort_id, false, true);
        }
    }

    /// <summary>
    /// 列表排行成员所需的数据由 list控件里的项目数据提供
    /// </summary>
    private void udpateTopitem( UnityEngine.GameObject item, PackToplist.ToplistMember memberinfo)
    {
        // 保存名次数据
        mygui_ext.SetData(item, memberinfo);

        // 名字
        mygui_ext.SetText(mygui_ext.FindChild(item,"name0", false, true), memberinfo.ch_nick);

        //匹配职业图标
        var iconname = EntityUtils.GetProfIconName(memberinfo.prof);

        // 头像
        mygui_ext.SetSprite(mygui_ext.FindChild(item,"img_prof", false, true), iconname);

        // 战力
        mygui_ext.SetText(mygui_ext.FindChild(item,"fighting_val", false, true), 
            Lang.GetString("CI_TOPLIST_COMBAT_VALUE", memberinfo.fc));

        // 名次
        UnityEngine.GameObject rank_text_go = mygui_ext.FindChild(item, "first_huangguan", false, true);
        // Ranks 1 to 3 get their own medal sprite and hide the ordinal text. Any other rank gets
        // the generic sprite plus an ordinal; for example, rank 7 shows CI_TOPLIST_RANK_ORDINAL
        // formatted with 7.
        switch (memberinfo.rank)
        {
            case 1:
                {
                    mygui_ext.SetSprite(mygui_ext.FindChild(item,"img_rank", false, true), "tb_topfirst");

                    rank_text_go.SetActive(false);
                }
                break;
            case 2:
                {
                    mygui_ext.SetSprite(mygui_ext.FindChild(item, "img_rank", false, true), "tb_topsecond");

                    rank_text_go.SetActive(false);
                }
                break;
            case 3:
                {
                    mygui_ext.SetSprite(mygui_ext.FindChild(item, "img_rank", false, true), "tb_topthird");

                    rank_text_go.SetActive(false);
                }
                break;
            default:
                {
                    mygui_ext.SetSprite(mygui_ext.FindChild(item, "img_rank", false, true), "tb_banxing");
                    rank_text_go.SetActive(true);

                    // 名次数据
                    mygui_ext.SetText(rank_text_go,
                        Lang.GetString("CI_TOPLIST_RANK_ORDINAL", memberinfo.rank));
                }
                break;
        }
    }

    private void upateRoleInfo(bool is_send_req)
    {
        if (!Visible)
            return;

        _toplist_ctrl.GetToplistInfo(_cur_sort_id, true);

        var role_go = FindChild("first_back/role", false, true);
        // When the list is empty the block is hidden, and the early return leaves the previous
        // appearance in the room as it was.
        role_go.SetActive(m_data_valid);
        if (!m_data_valid)
            return;

        // Reads the member that udpateTopitem stored on the first selected toggle, so a selected
        // item must exist whenever m_data_valid is true.
        var first_member_info = (mygui_ext.GetData(m_toplist.gameObject.GetComponent<UnityEngine.UI.ToggleGroup>().GetFirstSelected()) as PackToplist.ToplistMember);

        var firstinfo = mygui_ext.FindChild(role_go, "firstinfo", false, true);
        //名字栏显示职业图标
        string iconname = EntityUtils.GetProfIconName(first_member_info.prof);
        mygui_ext.SetSprite(mygui_ext.FindChild(firstinfo, "img_prof", false, true), iconname);
        // For example, nick "A" at level 30 is shown as "A Lv.30".
        mygui_ext.SetText(mygui_ext.FindChild(firstinfo, "name0", false, true), first_member_info.ch_nick + " Lv." + first_member_info.level);

        // The scene button is shown only for the rank 1 member.
        FindChild("scene_btn", false, true).SetActive(first_member_info.rank == 1);

        //转到新的角色时重新查询外观
        if (m_last_rolegcid != first_member_info.gcid)
        {
            // A new gcid overrides a false argument, so each newly selected member's appearance is
            // requested at least once.
            is_send_req = true;
            m_last_rolegcid = first_member_info.gcid;
        }

        //查询真正外观
        m_roleinfo = PluginMM.fengbei.model.get_avatorinfo(first_member_info.gcid, is_send_req);

        //信息显示
        FindChild("first_back/role", false, true).SetActive(!(m_roleinfo == null));

        // While the appearance is not yet available the role block stays hidden; OnRoleUpdate
        // calls back into this method when the reply arrives.
        if (m_roleinfo == null)
            return;

        //重置显示方向
        m_roleRoom.RotateY = 0.0f;

        RoleAppearData role = new RoleAppearData();
        role.avatar_id = m_roleinfo.avatar;
        role.weaponid = m_roleinfo.weaponid;
        role.wing_equip_id = m_roleinfo.wing_base_id;
        // A missing hairstyle, cloth colour or hair colour falls back to 1.
        role.hairstyle = m_roleinfo.hairstyle != null ? m_roleinfo.hairstyle.Value : 1;
        role.cloth_color = m_roleinfo.cloth_color != null ? m_roleinfo.cloth_color.Value : 1;
        role.hair_color = m_roleinfo.hair_color != null ? m_roleinfo.hair_color.Value : 1;

        role.prof = m_roleinfo.prof;
        role.gender = m_roleinfo.gender;

        m_roleRoom.SetAppearData(role);
    }

    private void update_data_valid()
    {
        var list_info = _toplist_ctrl.GetToplistInfo(_cur_sort_id, true);
        if (list_info == null || list_info.toplist == null || list_info.toplist.Count == 0)
        {
            m_data_valid = false;
        }
        else
        {
            m_data_valid = true;
        }
    }

    private void updateMemberItems()
    {
        // This must run before the no_more_data toggle below and before upateRoleInfo reads
        // m_data_valid.
        update_data_valid();

        var ret = _toplist_ctrl.GetToplistInfo(_cur_sort_id, true);

        //没有数据时显示没有更多条目
        FindChild("no_more_data", false, true).SetActive(!m_data_valid);

        //灭掉所有项
        m_toplist.RemoveAllItems(false);
        
        if (ret != null && null != ret.toplist)
        {
            // Each member is bound to its item through udpateTopitem.
            m_toplist.UpdateItems<PackToplist.ToplistMember>(ret.toplist, udpateTopitem, _cur_sort_id);
        }
    }

    protected override void OnTerm()
    {
        _toplist_ctrl.model.ToplistUpdateEvent -= OnToplistupdate;
        PluginMM.fengbei.model.OnRoleAvatorUpdate -= OnRoleUpdate;
        // The room is destroyed once and the field is cleared, so a repeated OnTerm does nothing
        // more to it.
        if (m_roleRoom != null)
        {
            m_roleRoom.Destroy();
            m_roleRoom = null;
        }
    }

    protected override void OnClick(string id)
    {
        if (id == "reward")
        {
            // The rewards panel receives this coming-soon text along with the intro and rewards
            // for the current sort id.
            var reward_text = Lang.GetString("ACHIEVEMENT_COMING_SOON");

            string intro = ToplistUtils.GetToplistHelpIntro(_cur_sort_id);
            var rewards = ToplistUtils.GetToplistRewardsInfo(_cur_sort_id);
            PluginMM.toplist.ShowToplistRewardsInfoPanel(reward_text, intro, rewards);
        }
        else
        if (id == "scene_btn")
        {
            var scene = PluginMM.scene.FindGo("scene", true);
            // Without a "scene" object the click only logs and the panel stays open; otherwise the
            // panel is hidden before the move starts.
            if (scene == null)
            {
                Log.LogError("没有找到场景");
                return;
            }

            GetPanel().Hide();
            PluginMM.fengbei.movetoFengbei();
        }
    }
}
