/*
 * Drives a panel that either lists families the player can join or shows the player's own family,
 * with its members drawn as 3D models. OnShow subscribes handlers to the model's receive events
 * and requests the player's family and a random family list. Each reply goes through UpdateUI,
 * which picks a view by _ctrl.model.usertype: 0 shows nothing, 1 fills the joinable-family list,
 * and any other value builds the own-family view. That view pads the member list with placeholder
 * members (cid 0) up to a fixed slot count. UpdateRoom then places one model per real member in
 * _room at its list item's head widget. OnInit must run before any of this, because it creates
 * _room.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using PackFamily;
using PackCounters;
using mygui2;
using member = PackFamily.family_member;

partial class JiaZuLogic : UILogic
{
    JiaZuControl _ctrl;
    private RawImage _room_img;
    /// <summary>
    /// Points at whichever member list is active (three or five slots), chosen in UpdateJiaZuInfo.
    /// UpdateRoom and DealWithBox read it, so they depend on UpdateJiaZuInfo having run.
    /// </summary>
    private List _role_list;
    GuiMultiAppearRoom _room;

    /// <summary>
    /// Set while UpdateUI rebuilds the random list. An UpdateUI call made during that UpdateItems
    /// call skips the rebuild. The flag is cleared again afterwards.
    /// </summary>
    bool islistinit;

	/// <summary>
	/// Passed as the argument of every random-family request.
	/// </summary>
	int randomnum =0;
    /// <summary>
    /// Latest text of the notice input and the server second from which it may be sent. Each edit
    /// moves that second two seconds past the edit.
    /// </summary>
    string noticeword;
    int sendtime;

    override protected void OnInit()
    {
        _room_img = FindChild<RawImage>(Img_Panel_Plant_Room);
        // The room renders into _room_img, so SetImage must follow creation before any model is
        // placed.
        _room = CustomRoom.CreateRoom<GuiMultiAppearRoom>(UI3D_Jiazu_Room);
        _room.SetImage(_room_img);  
        _room.SetCameraOrtho(2.0f, 0.1f, 20.0f);
    }

    //显示时打开
    protected override void OnShow()
    {
        _ctrl.model.OnReceiveMyFamily += HandleReceiveMyFamily;
        _ctrl.model.OnReceiveRandomFamily += HandleReceiveRandomFamily;
        _ctrl.model.OnReceiveSearchFamily += HandleOnReceiveSearchFamily;
        _ctrl.model.OnReceiveCreateFamily += HandleOnReceiveCreateFamily;
        _ctrl.model.OnreceiveFamilyJoin += HandleOnreceiveFamilyJoin;
        _ctrl.model.OnReceiveInvitedList += HandleUpdateInvitedList;
        _ctrl.model.OnReceiveApplyList += HandleOnReceiveApplyList;

        PluginMM.counter.model.CountersChangeEvent += HandlePlantJiaoGuanUpdate;
        // Whichever reply arrives calls UpdateUI, and usertype decides which of the two results is
        // drawn.
        _ctrl.model.SendC2B_FAMILY_GET_MY_FAMILY();
        _ctrl.model.SendC2B_FAMILY_RANDOM(randomnum);
    }

    //隐藏时关闭
    protected override void OnHide()
    {

        // Removes the handlers added in OnShow, so a hidden panel stops reacting to model and
        // counter events.
        _ctrl.model.OnReceiveMyFamily -= HandleReceiveMyFamily;
        _ctrl.model.OnReceiveRandomFamily -= HandleReceiveRandomFamily;
        _ctrl.model.OnReceiveSearchFamily -= HandleOnReceiveSearchFamily;
        _ctrl.model.OnReceiveCreateFamily -= HandleOnReceiveCreateFamily;
        _ctrl.model.OnreceiveFamilyJoin -= HandleOnreceiveFamilyJoin;
        PluginMM.jiazu.model.OnReceiveInvitedList -= HandleUpdateInvitedList;
        _ctrl.model.OnReceiveApplyList -= HandleOnReceiveApplyList;

        PluginMM.counter.model.CountersChangeEvent -= HandlePlantJiaoGuanUpdate;
    }


    override protected void OnTerm()
    {
        _room_img = null;
        // _room is a Unity object, so the bool test destroys it only while it still exists.
        if (_room) _room.Destroy();
        _room= null;
        _role_list = null;  
    }

    override protected void OnClick(string id)
    {
        // Member slot ids share this prefix. DealWithBox receives the full id and looks the slot
        // up in _role_list.
        if (id.StartsWith(jz_member_item))
        {
            DealWithBox(id);
        }
        else if (id == Btn_jz_create)
        {
            _ctrl.ShowCreatePanel();
        }
        else if (id == Btn_plant)
        {
            _ctrl.ShowPlantPanel();
        }
        else if (id == Btn_jz_requestlist)
        {
            // When function 283 is closed, the tip shows the level limit taken from that
            // function's info, and nothing else happens.
            bool isopen = PluginMM.func_open.IsFuncOpen(283);
            if (!isopen)
            {
                var info = PluginMM.func_open.model.GetInfo(283);
                BaseMM.notice.ShowTip(Lang.GetString(JiaZuNotice.Grade_Limit, (object)info.level_limit));
                return;
            }
            if (_ctrl.model._family.trees == null) return;
            // Status 4 only shows a tip. Otherwise, for example, fb_exp 80 with fb_need 100 opens
            // the rate panel, and fb_exp 100 opens the list panel.
            if (_ctrl.model._family.trees.fb.status == 4)
            {
                BaseMM.notice.ShowTip(Lang.GetString(JiaZuNotice.FubenFinished));
            }
            else if (_ctrl.model._family.trees.fb.fb_exp >= _ctrl.model._family.trees.fb.fb_need)
            {
                JiaZuFubenListPanel.ShowPanel();   
            }
            else
            {
                JiaZuFubenRate.ShowPanel();
            }
        }
        else if (id == Btn_jz_apply)
        {
            _ctrl.ShowApplyPanel();
        }
        else if (id == Btn_join_jz)
        {
            // The family_base was attached to the clicked row by UpdateRandomFamily's SetData.
            // Btn_Help sends the same request with true instead of false.
            var famylybase = mygui_ext.FindData<family_base>(_cur_sender);
            _ctrl.model.C2B_FAMILY_JOIN(famylybase.id,false);
        }
        else if (id == Btn_jz_refresh)
        {
            _ctrl.model.SendC2B_FAMILY_RANDOM(randomnum);
        }
        else if (id == Btn_jz_change)
        {
            _ctrl.model.SendC2B_FAMILY_RANDOM(randomnum);
        }
        else if (id == Btn_jz_allplayplay)
        {
            _ctrl.model.SendC2B_FAMILY_FRIEND_LIST();
            _ctrl.ShowInviteFriendPanel();
        }
        else if (id == Btn_jz_invited)
        {
            _ctrl.ShowInvitedPanel();
        }
        else if (id == Btn_jz_intro)
        {
            _ctrl.ShowAddIntroPanel();
        }
        else if (id == Btn_jz_InviteAll)
        {
            OnInviteAllPlayer();
        }
        else if (id == Btn_jz_setname)
        {
            JiaZuSetNamePanel.ShowPanel(Lang.GetString(JiaZuLanguage.SetJiazuName), Lang.GetString(JiaZuLanguage.ModifyJiazuName),
                _ctrl.model._family.type, 2);
        }
        else if (id == Btn_Fuben_Help)
        {
            CommonHelpPanel.ShowHelp(Lang.GetString(JiaZuLanguage.HelpJiaZuFuben), TextAnchor.UpperLeft);
        }
        else if (id == Btn_jz_upgrade)
        {
            // Only type 1 opens the upgrade panel. This matches Btn_jz_levelup being shown only
            // for type 1.
            if (_ctrl.model._family.type == 1)
            {
                JiaZuUpgradePanel.ShowPanel(_ctrl.model._family.type);
            }
        }
        else if (id == Btn_jz_DisbandFamily)
        {
            LeaveJiaZu();
        }
        else if (id == Btn_Help)
        {
            var famylybase = mygui_ext.FindData<family_base>(_cur_sender);
            _ctrl.model.C2B_FAMILY_JOIN(famylybase.id, true);
        }
		else if (id == Btn_Search)
		{
            CommonInputPanel.ShowPanel(Lang.GetString(JiaZuLanguage.SearchFamily), Lang.GetString(JiaZuLanguage.InputFamilyName), (name, panel) =>
            {
                // An empty name shows a tip and leaves the input panel open. Any other name sends
                // the search and closes it.
                if (name == "")
                {
                    BaseMM.notice.ShowTip(Lang.GetString(JiaZuNotice.InputEmpty));
                    return;
                }
                _ctrl.model.SendC2B_FAMILY_FAMILY_SEARCH(name, 1, 10);
                panel.Hide();
            });
		}
    }

    override protected void OnChange(string id)
    {
        Debug.Log("OnChange=========="+id);
        // Only usertype 3 edits of the notice field are sent, and only after a quiet period.
        if (_ctrl.model.usertype != 3) return;
        if (id != in_jz_notice) return;
        noticeword = mygui_ext.GetText(FindChild<InputField>(Input_jz_notice));
        sendtime = TimeUtils.GetServerTimeSec() + 2;
        // A task already waiting reads noticeword when it sends, so later edits are included
        // without starting a second task.
        if (IsTaskRuning(NoticeTask)) return;
        StartTask(NoticeTask, SendNoticeLater());
    }

	IEnumerator SendNoticeLater()
    {
        // The deadline is checked once. If it has not passed, the coroutine yields 500 first, then
        // sends whatever noticeword holds at that moment.
        int now = TimeUtils.GetServerTimeSec();
        if (now < sendtime)
        {
            yield return 500;
        }
        _ctrl.model.SendC2B_FAMILY_CHANGE_NOTICE(noticeword);
        yield return null;
    }

    void DoChat()
    {
      
    }

    void DoTransfer()
    {
     
    }


    /// <summary>
    /// Dispatches on usertype: 0 returns, any value other than 1 shows the own-family view, and 1
    /// shows joinable families once the random list has arrived.
    /// </summary>
    void UpdateUI()
    {
        if (_ctrl.model.usertype == 0) return;
        if (_ctrl.model.usertype != 1)
        {
            UpdateJiaZuInfo();
            return;
        }
        if (_ctrl.model._random_family == null) return;

        FindChild(JiaZuPanel.PanelMyFamily).SetActive(false);
        var ui_gameobject = FindChild(JiaZuPanel.PanelHeDao);
        ui_gameobject.SetActive(true);
        ui_gameobject.FindChild(Plant_Jiazu).SetActive(true);
        ui_gameobject.FindChild(jz_tips).SetActive(false);
        // Each row gets order_id equal to its index, which UpdateRandomFamily uses for the
        // alternating background.
        if (_ctrl.model._random_family.num != 0)
        {
            ui_gameobject.FindChild(family_row.tips).SetActive(false);
            List<family_base> random_familys = new List<family_base>();
            if (!islistinit)
            {
                islistinit = true;
                for (int i = 0; i < _ctrl.model._random_family.families.Count; i++)
                {
                    _ctrl.model._random_family.families[i].order_id = i;
                    random_familys.Add(_ctrl.model._random_family.families[i]);
                }
                List family_list = ui_gameobject.FindChild<List>(family_row.family_list);
                family_list.UpdateItems(random_familys, UpdateRandomFamily);
                islistinit = false;
            }
        }
        else
        {
            ui_gameobject.FindChild(family_row.tips).SetActive(true);
            mygui_ext.SetText(ui_gameobject.FindChild(family_row.tips), Lang.GetString(JiaZuNotice.NoRandomFamily));
        }
        // The invited button appears only when at least one invite exists.
        bool noinvite = _ctrl.model._invited_list == null || _ctrl.model._invited_list.invites.Count <= 0;
        ui_gameobject.FindChild(Btn_jz_invited).SetActive(!noinvite);
    }

    protected override void OnDrag(string id)
    {
        float yDeltaRotation;
        // Drags on items without member data, such as rows with no data attached, are ignored.
        member data = mygui_ext.FindData<member>(_cur_sender);
        if (data == null)
        {
            return;
        }
        var transform = _cur_sender.transform;
        var Index = transform.GetSiblingIndex();
        // Sibling index 3 gives the model base name plus 2.
        string role_name = Name_Of_RoleModel_Base + (Index - 1);
        Vector2 dragRate = _cur_event_data.drag_data.GetDeltaDragRate();
        // A horizontal drag rate of 0.5 rotates the model by -90 degrees, so dragging right turns
        // it the negative way.
        yDeltaRotation = -dragRate.x * 180.0f;
        _room.SetAppearPos_RotateY(role_name, yDeltaRotation);
    }

    public void HandleReceiveMyFamily()
    {
		UpdateUI();
    }
    public void HandleReceiveRandomFamily()
    {

		UpdateUI();
    }

    public void HandleOnReceiveCreateFamily()
    {
        UpdateUI();
    }

    //处理接收邀请
    void HandleUpdateInvitedList()
    {
        // Reject-all is only relevant in the joinable-family view.
        if (_ctrl.model.usertype != 1) return;
        var game_object = FindChild(JiaZuPanel.PanelHeDao); 
        if (_ctrl.model._invited_list == null || _ctrl.model._invited_list.invites.Count <= 0)
        {
            game_object.FindChild(Button_reject_all).SetActive(false);
        }
        else
        {
            game_object.FindChild(Button_reject_all).SetActive(true);
        }
        
    }

    void HandlePlantJiaoGuanUpdate()
    {
        if (_ctrl.model.usertype < 2) return;
        var ui_gameobject = FindChild(JiaZuPanel.PanelMyFamily);
        // The hint shows only when counter 176 exists and now_storeup_count exceeds count. For
        // example, 3 against 2 shows it, and 2 against 2 hides it.
        var counter = PluginMM.counter.GetCounter(176);
        bool isempty;
        if(counter==null)
        {
            isempty = true;
        }
        else
        {
            isempty = counter.now_storeup_count <= counter.count;
        }
        if(isempty)
        {
            ui_gameobject.FindChild(Tips_Plant).SetActive(false);
        }
        else
        {
            ui_gameobject.FindChild(Tips_Plant).SetActive(true);
        }
    }

    void HandleOnReceiveApplyList()
    {
        // The apply hint belongs to the own-family view only, so usertype 0 and 1 return.
        if (_ctrl.model.usertype <= 1) return;
        var ui_gameobject = FindChild(JiaZuPanel.PanelMyFamily);
        bool hasnoone= _ctrl.model._apply_list == null || _ctrl.model._apply_list.applies.Count <= 0;
        if(hasnoone)
            ui_gameobject.FindChild(First_Refind_Plant).SetActive(false);
        else
            ui_gameobject.FindChild(First_Refind_Plant).SetActive(true);
    }

    void HandleOnreceiveFamilyJoin(int familyid,int is_cancel)
    {
        // Rows are found by the name UpdateRandomFamily gave them. An is_cancel of 1 shows
        // reject_tips, and any other value shows diquan. A row no longer on screen is skipped.
        if (PluginMM.jiazu.model.usertype >= 2) return;
        var ui_gameobject = FindChild(family_row.family_content);
        var go_name = FamilyNameHead + familyid;
        var found_go = ui_gameobject.FindChild(go_name);
        if(found_go==null) return;
        var reject_go = found_go.FindChild(family_row.reject_tips);
        var diquan = found_go.FindChild(family_row.diquan);
        if (is_cancel != 1)
        {
            reject_go.SetActive(false);
            diquan.SetActive(true);
        }
        else
        {
            reject_go.SetActive(true);
            diquan.SetActive(false);
        }
    }
    //显示搜索家族
    void HandleOnReceiveSearchFamily()
    {
        var ui_gameobject = FindChild(JiaZuPanel.PanelHeDao);
        List<family_base> random_familys;

        List family_list = ui_gameobject.FindChild<List>(family_row.family_list);
        // Swaps the random-family decoration for the search one, then refills the same list with
        // the same row builder.
        ui_gameobject.FindChild(Plant_Jiazu).SetActive(false);
        ui_gameobject.FindChild(jz_tips).SetActive(true);
        if (_ctrl.model._search_result.families.Count == 0)
        {
            ui_gameobject.FindChild(family_row.tips).SetActive(true);
            mygui_ext.SetText(ui_gameobject.FindChild(family_row.tips), Lang.GetString(JiaZuNotice.NoFind));
        }
        else
        {
            ui_gameobject.FindChild(family_row.tips).SetActive(false);
        }
        random_familys = new List<family_base>();
        for (int i = 0; i < _ctrl.model._search_result.families.Count; i++)
        {
            _ctrl.model._search_result.families[i].order_id = i;
            random_familys.Add(_ctrl.model._search_result.families[i]);
        }
        family_list.UpdateItems(random_familys, UpdateRandomFamily);
    }


    //设置家族数据
    void UpdateRandomFamily(GameObject obj, family_base item)
    {
        // Type 1 has three slots and every other type has five. A type 2 family with 4 members
        // reads "4/5" and is not full.
        bool isfull = false;
        mygui_ext.SetText(mygui_ext.FindChild(obj, family_row.name), item.title);
        // Even order_ids show the background, so rows alternate.
        mygui_ext.FindChild(obj, family_row.beijing).SetActive(item.order_id % 2 == 0);
        mygui_ext.SetText(mygui_ext.FindChild(obj, family_row.jiazhu), item.captain_nick);
        // This name lets HandleOnreceiveFamilyJoin find the row by family id.
        obj.name = FamilyNameHead + item.id;
        string member_str;
        if (item.type != 1)
        {
            member_str = item.member_num + "/" + 5;
            if (item.member_num == 5)
            {
                isfull = true;
            }
            mygui_ext.SetSprite(mygui_ext.FindChild(obj, family_row.family_type), FamilyType_HuaBei);
        }
        else
        {
            member_str = item.member_num + "/" + 3;
            if (item.member_num == 3)
            {
                isfull = true;
            }
            mygui_ext.SetSprite(mygui_ext.FindChild(obj, family_row.family_type), FamilyType_Huazhong);
        }
        mygui_ext.SetText(mygui_ext.FindChild(obj, family_row.member_num), member_str);

        // Full rows show the full tip, hide the join button, and return before any data is
        // attached.
        if (isfull)
        {
            mygui_ext.FindChild(obj, family_row.full_tips).SetActive(true);
            mygui_ext.FindChild(obj, family_row.create_btn).SetActive(false);
            return;
        }
        mygui_ext.FindChild(obj, family_row.full_tips).SetActive(false);
        mygui_ext.FindChild(obj, family_row.create_btn).SetActive(true);

        // An applied family shows diquan; one not applied shows reject_tips.
        // HandleOnreceiveFamilyJoin toggles the same pair.
        if (item.is_applied == true)
        {
            mygui_ext.FindChild(obj, family_row.reject_tips).SetActive(false);
            mygui_ext.FindChild(obj, family_row.diquan).SetActive(true);
        }
        else
        {
            mygui_ext.FindChild(obj, family_row.reject_tips).SetActive(true);
            mygui_ext.FindChild(obj, family_row.diquan).SetActive(false);
        }
        mygui_ext.SetData(obj, item);
    }

    //刷新显示家族信息
    void UpdateJiaZuInfo()
    {
        FindChild(JiaZuPanel.PanelHeDao).SetActive(false);
        var obj = FindChild(JiaZuPanel.PanelMyFamily);
        obj.SetActive(true);
        family family =_ctrl.model._family;

        // Only usertype 2 sees manage. Add-member is hidden when type 1 has 3 members or type 2
        // has 5; other types never count as full.
        if (_ctrl.model.usertype == 2)
        {
            obj.FindChild(Btn_jz_manage).SetActive(true);
            bool isfull = (family.type == 1 && family.members.Count == 3) || (family.type == 2 && family.members.Count == 5);
            obj.FindChild(Btn_jz_addmember).SetActive(!isfull);
        }
        else
        {
            obj.FindChild(Btn_jz_addmember).SetActive(false);
            obj.FindChild(Btn_jz_manage).SetActive(false);
        }

        // 开启按钮
        obj.FindChild(Btn_jz_levelup).SetActive(family.type == 1);

        // 族长公告
        var notice_input_field = obj.FindChild<InputField>(in_jz_notice);
        if (_ctrl.model.usertype == 3)//如果是族长可以修改公告
        {
            ((Selectable)notice_input_field).interactable = true;
        }
        else
        {
            ((Selectable)notice_input_field).interactable = false;
        }
        mygui_ext.SetText(notice_input_field, family.notice);

        // An unknown type leaves max_member at 0, so trees.cnt >= 0 always hides the plant tip for
        // that type.
        int max_member = 0;
        if (family.type == 1)
        {
            max_member = 3;
        }
        else if (family.type == 2)
        {
            max_member = 5;
        }
        var counter = PluginMM.counter.GetCounter(176);
        bool hideplant;
        // The plant tip shows only when counter 176 has a surplus and fewer trees than the type's
        // slots. For example, a surplus with type 1 and cnt 2 shows it.
        if (counter == null || counter.now_storeup_count <= counter.count)
        {
            hideplant = true;
        }
        else
        {
            hideplant = family.trees.cnt >= max_member;
        }
        obj.FindChild(Tips_Plant).SetActive(!hideplant);

        bool hasnoapply = _ctrl.model._apply_list == null || _ctrl.model._apply_list.applies.Count <= 0;
        obj.FindChild(First_Refind_Plant).SetActive(!hasnoapply);

        // 族员信息列表
        List<member> familyMembers = new List<member>();
        int slot_count;
        // The inactive list is emptied so stale items do not linger when the family type changes.
        if (family.type != 1)
        {
            obj.FindChild(jz_list_three).SetActive(false);
            obj.FindChild(jz_list).SetActive(true);
            _role_list = FindChild<List>(jz_list);
            FindChild<List>(jz_list_three).RemoveAllItems(false);
            slot_count = 5;
        }
        else
        {
            obj.FindChild(jz_list_three).SetActive(true);
            obj.FindChild(jz_list).SetActive(false);
            _role_list = FindChild<List>(jz_list_three);
            FindChild<List>(jz_list).RemoveAllItems(false);
            slot_count = 3;
        }

        // 族长排在最前
        for (int i = 0; i < family.members.Count; ++i)
        {
            // Captains (cpt 1) go first and the others follow, each group keeping the server
            // order.
            if (family.members[i].cpt == 1)
            {
                familyMembers.Add(family.members[i]);
            }
        }
        for (int i = 0; i < family.members.Count; ++i)
        {
            if (family.members[i].cpt != 1)
            {
                familyMembers.Add(family.members[i]);
            }
        }

        // 空位用临时成员补齐
        var pos = slot_count - familyMembers.Count;
        for (int i = 0; i < pos; ++i)
        {
            member tempMember = new member();
            tempMember.cid = 0;
            familyMembers.Add(tempMember);
        }

        _role_list.UpdateItems(familyMembers, UpdateMemberInfo);

        // 族名(家族标题)
        mygui_ext.SetText(obj.FindChild(CLanId_Ld_To_CLanName), family.title);
        if (family.type != 1)
        {
            mygui_ext.SetSprite(obj.FindChild(Img_jz_type), FamilyType_HuaBei);
        }
        else
        {
            mygui_ext.SetSprite(obj.FindChild(Img_jz_type), FamilyType_Huazhong);
        }

        // The tip shows when function 283 is open, counter 117 has a surplus and status is 2 or 3.
        // Failing that, it shows for usertype 3 when status is 1 and fb_exp has reached fb_need.
        if (PluginMM.func_open.GetFuncOpenState(283) != FuncOpenState.Disabled)
        {
            obj.FindChild(Btn_jz_fuben).SetActive(true);
            var store_counter = PluginMM.counter.GetCounter(117);
            bool hidetips;
            if (store_counter == null || store_counter.now_storeup_count <= store_counter.count
                || !PluginMM.func_open.IsFuncOpen(283))
            {
                hidetips = true;
            }
            else
            {
                hidetips = family.trees.fb.status != 2 && family.trees.fb.status != 3;
            }
            if (hidetips)
            {
                hidetips = !PluginMM.func_open.IsFuncOpen(283)
                    || family.trees.fb.fb_exp < family.trees.fb.fb_need
                    || _ctrl.model.usertype != 3
                    || family.trees.fb.status != 1;
            }
            obj.FindChild(Tips_Fuben).SetActive(!hidetips);
        }
        else
        {
            obj.FindChild(Btn_jz_fuben).SetActive(false);
        }

        // Runs after the list is filled, because UpdateRoom reads the new items and their data.
        UpdateRoom();
    }

    //设置家族成员数据
    void UpdateMemberInfo(GameObject go, member item)
    {
        // Data is attached before the placeholder check, so UpdateRoom and DealWithBox can see cid
        // 0 and skip the slot.
        mygui_ext.SetData(go, item);
        if (item.cid == 0)
        {
            mygui_ext.FindChild(go, jz_syz_head).SetActive(false);
            mygui_ext.FindChild(go, "_const_image_make").SetActive(false);
            return;
        }
        mygui_ext.SetText(mygui_ext.FindChild(go, jz_ChName), item.nick);
        mygui_ext.SetText(mygui_ext.FindChild(go, jz_member_grade), item.fight_capacity.ToString());
        mygui_ext.SetData(mygui_ext.FindChild(go, "_const_image_make"), item);
        // For usertype 2 the action widget shows only on the player's own row. Otherwise it shows
        // on every non-captain row, or on the only row when the family has one member.
        if (_ctrl.model.usertype == 2)
        {
            //只有自己显示退出按钮
            mygui_ext.FindChild(go, "_const_image_make").SetActive(item.cid == PluginMM.role.model.role.id);
            return;
        }
        if (_ctrl.model._family.members.Count != 1)
        {
            mygui_ext.FindChild(go, "_const_image_make").SetActive(item.cpt != 1);
        }
        else
        {
            mygui_ext.FindChild(go, "_const_image_make").SetActive(true);
        }
    }

    void UpdateRoom()
    {
        // Layouts are rebuilt first so the positions read below reflect the just-filled list.
        _role_list.RebuildSelfLayout(true);
        _room_img.RebuildSelfLayout(true);
        RectTransform cellRect = _room_img.transform as RectTransform;

        var ListItemCount = _role_list.ItemCount;
 
        for (int i = 0; i < ListItemCount; ++i)
        {
            var child_go = _role_list.GetItem(i);
 
            var data = mygui_ext.GetData(child_go) as member;
            // Models are keyed by slot index. Placeholder or empty slots clear any model left from
            // an earlier fill.
            string r= Name_Of_RoleModel_Base + i;
            if (data == null || data.cid == 0)
            {
                _room.ClearAppear(r);
                continue;
            }
 
            //首先获得组件Anchor在Room里的pos
            var widget_face_up = mygui_ext.FindChild(child_go, GameObj_Head);
            var vec3 = TransformUtils.CalculatePos2(widget_face_up.transform, Vector3.zero, cellRect);
 
            //根据这个pos，获得它相对于ngui的坐标
            Vector2 viewPos = TransformUtils.GetViewPos(cellRect, vec3);
 
            RoleAppearData appearData = RoleAppearData.FromTeamAppear(data.appear_base_data);
            // The mount id is zeroed, so members are shown without one.
            appearData.horse_id = 0;
            _room.SetAppearPos(r, viewPos, Vector3.zero, 10.0f, 0.0f, false);
            _room.SetAppearData(r, appearData, 1.0f);
        }
    }

	void OnInviteAllPlayer()
	{
	    string iD;

		// Builds the id string "t_family_home:" plus the family id and posts it to the world
		// notice channel together with the title and type name.
		iD = "t_family_home:" + _ctrl.model._family.id;

		PluginMM.chat_sys.SendMessage2World(ChatChannel.Notice,_ctrl.model._family.title, _ctrl.GetJiaZuTypeName(_ctrl.model._family.type), iD);

		BaseMM.notice.ShowTip(Lang.GetString(JiaZuNotice.NoticeAllPlayer));
	}

    void LeaveJiaZu()
    {
        // Reads the member attached to the clicked action widget in UpdateMemberInfo.
        var data = mygui_ext.FindData<member>(_cur_sender);
        if (data == null)
        {
            return;
        }
        // Usertype 2 may only quit, and only from its own row.
        if (_ctrl.model.usertype == 2)
        {
            if (data.cid != PluginMM.role.model.role.id)
            {
                return;
            }
            CommonMessagePanel.ShowYesNo("", Lang.GetString(JiaZuNotice.ReallyLeave), () =>
            {
                _ctrl.model.SendC2B_FAMILY_QUIT();
            });
            return;
        }
        // A captain row offers disband; any other row offers to kick that member by cid. The
        // family refresh is requested as the dialog opens, not after it is answered.
        if (data.cpt == 1)
        {
            CommonMessagePanel.ShowYesNo("", Lang.GetString(JiaZuNotice.LeaveOrDisband), () =>
            {
                _ctrl.model.SendC2B_FAMILY_DISBAND();
            });
            _ctrl.model.SendC2B_FAMILY_GET_MY_FAMILY();
        }
        else
        {
            CommonMessagePanel.ShowYesNo("", Lang.GetString(JiaZuNotice.KickOut, data.nick), () =>
            {
                _ctrl.model.SendC2B_FAMILY_KICKOUT(data.cid);
            });
        }
    }

    void DealWithBox(string id)
    {
        // Only usertype 2 and 3 open the member panel. Placeholders and the player's own slot are
        // skipped.
        if (_ctrl.model.usertype != 3 && _ctrl.model.usertype != 2)
        {
            return;
        }
        var root = _role_list;
        var go = root.FindChild(id);
        var data = mygui_ext.GetData(go) as member;
        if (data == null)
        {
            return;
        }
        if (data.cid == 0)
        {
            return;
        }
        if (data.cid == PluginMM.role.model.role.id)
        {
            return;
        }
        int aid = ObjUtils.GetAidByGcid(PluginMM.role.model.role.gcid);
        // The gcid combines the player's own aid with the member's cid.
        ulong gcid = ObjUtils.GetGcid(aid, data.cid);

        bool isFriend = false;
        for (int i = 0; i < PluginMM.friend.model.LocalFriends.Count; ++i)
        {
            if (PluginMM.friend.model.LocalFriends[i].friend_cid == data.cid)
            {
                isFriend = true;
                break;
            }
        }

        // Friendship is found by scanning the local friend list for the member's cid. The panel is
        // anchored at the slot's line_id rect.
        bool isCaptain = _ctrl.model.usertype == 3;

        var pic = mygui_ext.FindChild(go, line_id);
        var _RectTransform = pic.transform as RectTransform;
        JiaZuRolePanel.ShowPanel(data.nick, isFriend, data.cid, gcid, data.unique_key, (int)data.appear_base_data.prof, (int)data.appear_base_data.gender,
                    (int)data.appear_base_data.head_id, _RectTransform, isCaptain);
    }
}
