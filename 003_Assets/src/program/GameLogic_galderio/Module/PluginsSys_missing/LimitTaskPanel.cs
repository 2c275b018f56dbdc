/*
 * Shows one chapter at a time of a time-limited task set: its targets in a list, its state and
 * countdown, and a 3D preview of its reward drawn into a scene room. The panel subscribes to the
 * model's update and reward events in OnInit and unsubscribes in OnTerm. Both the update event and
 * OnShow go through updateview, which does nothing while hidden and otherwise refreshes the
 * chapter header, then the target list. The chapter index is shared state, and -1 means the
 * chapter must be chosen again from the model's target index. The preview is built both from
 * updateChapter and from the room's load event, so whichever of the two runs last finds both the
 * chapter and the scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using entity;
using obj;
using System;
using UnityEngine.EventSystems;
using mygui2;
using System.Linq;


public class LimitTaskPanel : mygui2.MyPanel2
{

    GameObject m_rightBtn;
    GameObject m_leftBtn;
    GameObject m_roomGo;
    GameObject m_timeoutGo;

    GuiSceneRoom m_room;
    /// <summary>
    /// List widget that updateTask refills with one item per target of the shown chapter.
    /// </summary>
    List m_taskList;

    /// <summary>
    /// Task id of the shown chapter, used as the key into DB.TaskLimitBaseMap.
    /// </summary>
    int m_curChapterid;
    /// <summary>
    /// Index into m_model.chapterList; -1 makes the next updateChapter pick the model's target
    /// index instead.
    /// </summary>
    int m_curChapterindex = -1;
    GameObject m_touchGo;
    RawImage m_roomimg;

    private LimitTaskModel m_model;

    /// <summary>
    /// Reward preview, created lazily and destroyed on every chapter refresh and in OnTerm; while
    /// it is null, drags rotate nothing.
    /// </summary>
    private ObjAppear m_itemappear;

    /// <summary>
    /// Anchor node in the room scene, named by the reward config's pos (or its type); the preview
    /// attaches to it and touch drags rotate it.
    /// </summary>
    GameObject m_roleGo;

    PackTaskLimit.TaskLimit m_curChapterInfo;

    /// <summary>
    /// Reward item id of the current chapter, shown as a tip when ImgBtn_Jiang is clicked.
    /// </summary>
    int m_chapterItemid;


    #region callback
    /// <summary>
    /// 请求领取奖励回调
    /// </summary>
    void OnRewardResp()
    {
        // The index is reset only when the shown chapter has status 2 and every one of its targets
        // also has status 2. This method does not refresh the view itself.
        List<PackTaskLimit.TaskLimit> list = m_model.chapterList;
        if (m_curChapterindex < 0 || list.Count <= m_curChapterindex)
            return;

        m_curChapterInfo = list[m_curChapterindex];
        if (m_curChapterInfo.status != 2)
            return;

        bool bComplete = true;

        //这一章领取情况，全部领取就等于结束了
        for (int j = 0; j < m_curChapterInfo.arr_target.Count; j++)
        {
            // For example, target statuses 2, 2, 1 leave bComplete false, so the chapter stays
            // selected.
            if (m_curChapterInfo.arr_target[j].status != 2)
            {
                bComplete = false;
            }
        }

        if (!bComplete)
            return;

        //刷新章节选择
        m_curChapterindex = -1;
    }
    #endregion

    #region mono
    protected override void OnInit()
    {
        // These handlers are removed in OnTerm; updates that arrive while the panel is hidden are
        // dropped by updateview and caught up by OnShow.
        m_model = PluginMM.limittask.model;
        m_model.OnTaskUpdate += updateview;
        m_model.OnTaskReward += OnRewardResp;

        m_roomGo = FindChild("Img_Bg/Panel_Info/RoomRoot");
        m_leftBtn = FindChild("Button_Left");
        m_rightBtn = FindChild("Button_Right");
        m_timeoutGo = FindChild("Img_Bg/TimeOut");
        m_taskList = FindChild("Img_Bg/Img_Panel/List").GetComponent<List>();
        m_room = CustomRoom.CreateRoom<GuiSceneRoom>("NewGuiSceneRoom");
        m_roomimg = FindChild<RawImage>("Img_Bg/Panel_Info/RoomImg");
        // The room renders into this RawImage, which is what the player sees as the preview.
        m_room.SetImage(m_roomimg);
        m_room.LoadScene(ResPathMap.prefab_320);
        m_touchGo = FindChild("TouchGo");
        GameObjectUtils.GetOrCreateComponent<EmptyImage>(m_touchGo);
        RoomTouchBehaviour rt = GameObjectUtils.GetOrCreateComponent<RoomTouchBehaviour>(m_touchGo);
        // Drags on the touch object rotate the reward anchor through OnTouchDrag.
        rt.OnDragEvent = this.OnTouchDrag;
        m_room.OnRoomLoadEvent += OnSecneLoadComplete;
    }

    void OnTouchDrag(Vector2 value)
    {
        // The horizontal drag value scaled by -180 gives degrees around Y; for example, a value.x
        // of 0.5 turns the anchor by -90 degrees.
        float rotation = -180 * value.x;
        if (m_itemappear == null) return;
        if (null != m_roleGo)
        {
            m_roleGo.transform.Rotate(0f, rotation, 0f);
        }
    }

    public override void OnCollectDepends(ResPack pack)
    {
        // Declares the room scene prefab as a dependency so it is collected with the panel's
        // resources.
        pack.AddPrefab(ResPathMap.prefab_320);
    }

    /// <summary>
    /// Reacts only to drags from ImgBtn_Jiang, and only while a preview exists.
    /// </summary>
    protected override void OnDrag(string id)
    {
        if (id != "ImgBtn_Jiang")
            return;

        if (m_itemappear == null)
            return;
        
        DragEventData eventdata = _cur_event_data.drag_data;
        Vector2 value = eventdata.GetDeltaDragRate();

        float rotation = -value.x * 180;
    }

    void OnSecneLoadComplete()
    {
        Log.LogInfo("OnSecneLoadComplete");
        if (m_curChapterInfo == null)
            return;

        Character role = PluginMM.role.model.role;
        int prof = role.prof;
        // Reward settings come from the chapter record field "rewards_" plus the profession; for
        // example, prof 3 reads rewards_3.
        TaskLimitBase taskbase = DB.TaskLimitBaseMap[m_curChapterid];
        Hashtable posconfig = ReflectionUtils2.GetFieldValue<Hashtable>(taskbase, "rewards_" + prof);
        int particalid = HashtableUtils.GetInt(posconfig, "partical_id");
        int itemid = HashtableUtils.GetInt(posconfig, "item_id");
        int itemresid = DBUtils.GetEquipResId(itemid);
        string itemtype = HashtableUtils.GetString(posconfig, "type");
        string pos = HashtableUtils.GetString(posconfig, "pos");
        int resid = HashtableUtils.GetInt(posconfig, "resId");
        ulong gcid = role.gcid;
        // With type "pet" and an empty pos, the anchor looked up is the node named "pet".
        if (pos == null || pos == "")
        {
            pos = itemtype;
        }
        Log.LogInfo("data={0} itemresid={1}", MiniJSON.JsonEncode(posconfig), itemresid);

        // If the scene has not loaded yet or has no such node, no preview is built.
        m_roleGo = mygui_ext.FindChild(m_room.gameObject, pos, false, true);
        if (m_roleGo == null)
            return;

        ObjAppearData data = null;
        if (itemtype == "item")
        {
            data = new ItemAppearData();
            data.SetBaseId(itemid);
            data.model_quality = ObjModelQuality.High;
        }
        else if (itemtype == "res")
        {
            data = new ItemAppearData();
            data.res_id = resid;
            data.model_quality = ObjModelQuality.High;
        }
        else if (itemtype == "pet_ride")
        {
            // Builds a copy of the player's own look and weapon, with the reward item as avatar
            // id.
            data = new RoleAppearData();
            ((RoleAppearData)data).gender = (byte)role.gender;
            ((RoleAppearData)data).prof = (byte)role.prof;
            ((RoleAppearData)data).weaponid = PluginMM.other_role.model.GetCharacterWeapon(gcid);
            ((RoleAppearData)data).avatar_id = itemid;
            ((RoleAppearData)data).partical_expire = int.MaxValue;
            ((RoleAppearData)data).weapon_expire = 0;
            ((RoleAppearData)data).hair_color = 0;
            ((RoleAppearData)data).hairstyle = 0;
            ((RoleAppearData)data).cloth_color = 0;
            data.model_quality = ObjModelQuality.High;
        }
        else if (itemtype == "pet")
        {
            data = new PetAppearData();
            // Pets use the resource id that DBUtils maps from the item id, not the item id itself.
            data.res_id = itemresid;
            data.model_quality = ObjModelQuality.High;
        }
        else if (itemtype == "partical")
        {
            data = new ItemAppearData();
            data.SetBaseId(itemid);
            ((ItemAppearData)data).partical_id = particalid;
            data.model_quality = ObjModelQuality.High;
        }
        else if (itemtype == "horse_skin")
        {
            data = new HorseSkinAppearData();
            data.SetBaseId(itemid);
            data.model_quality = ObjModelQuality.High;
        }

        // A type matching none of the branches leaves data null, and no preview is shown.
        if (data == null)
            return;

        // The appear object is created once per chapter and then only gets new data.
        if (m_itemappear == null)
        {
            m_itemappear = ObjUtils.CreateAppear(data);
            m_itemappear.Init(m_roleGo, true);
        }

        m_itemappear.SetData(data);
    }

    protected override void OnTerm()
    {
        m_model.OnTaskUpdate -= updateview;
        m_model.OnTaskReward -= OnRewardResp;
        if (m_room != null)
        {
            // Reverse of OnInit; the index is reset so the next opening chooses the chapter again.
            m_room.Destroy();
            m_room = null;
        }


        if (m_itemappear != null)
        {
            m_itemappear.Destroy(false);
            m_itemappear = null;
        }

        m_curChapterInfo = null;
        m_curChapterindex = -1;
    }

    /// <summary>
    /// 界面打开时调用
    /// </summary>
    protected override void OnShow()
    {
        updateview();
    }

    void updateview()
    {
        if (!Visible) return;
        updateChapter();
        updateTask();
    }
    #endregion

    #region private
    void updateChapter()
    {
        // Drops the old preview first so it never outlives its chapter; OnSecneLoadComplete
        // rebuilds it further down.
        if (m_itemappear != null)
        {
            m_itemappear.Destroy(false);
            m_itemappear = null;
        }
        m_roleGo = null;

        List<PackTaskLimit.TaskLimit> list = m_model.chapterList;
        // With no chapters, the buttons and the current chapter info are left as they were.
        if (list == null || list.Count == 0)
            return;

        m_leftBtn.SetActive(false);
        m_rightBtn.SetActive(false);

        if (m_curChapterindex == -1)
        {
            // Math.Max turns a negative target index such as -1 into chapter 0.
            m_curChapterindex = Math.Max(m_model.m_target_index, 0);

        }

        m_curChapterInfo = list[m_curChapterindex];
        // With 4 chapters and index 3, Left shows and Right hides.
        m_leftBtn.SetActive(m_curChapterindex > 0);
        m_rightBtn.SetActive(list.Count - 1 > m_curChapterindex);

        //这一章的数据
        m_curChapterid = m_curChapterInfo.task_id;
        TaskLimitBase taskbase = DB.TaskLimitBaseMap[m_curChapterid];
        int prof = PluginMM.role.model.role.prof;
        Hashtable posconfig = ReflectionUtils2.GetFieldValue<Hashtable>(taskbase, "rewards_" + prof);
        int itemnum = HashtableUtils.GetInt(posconfig, "num");
        m_chapterItemid = HashtableUtils.GetInt(posconfig, "item_id");
        // Rebuilds the preview at once if the scene is already loaded.
        OnSecneLoadComplete();

        mygui_ext.SetTextByArgs(FindChild("Img_Bg0/Promp/Title", false, true), new object[] { taskbase.title });

        GameObject curGo = mygui_ext.FindChild(m_roomGo, "Get_All", false, true);
        GameObject stateGo = mygui_ext.FindChild(m_roomGo, "Img_State", false, true);
        GameObject stateText = mygui_ext.FindChild(stateGo, "Text", false, true);
        curGo.SetActive(m_curChapterInfo.status == 1);
        // Any previous effect is cleared before it is played again, so repeated refreshes keep at
        // most one.
        base.ClearEffect(curGo);
        if (m_curChapterInfo.status == 1)
        {
            base.PlayEffect("0-54", curGo, new Vector2(0, 0), 0f, -5);
        }

        stateGo.SetActive(false);
        // Status 2 shows text task_112, and status 3 shows task_113.
        if (m_curChapterInfo.status == 2)
        {
            stateGo.SetActive(true);
            mygui_ext.SetText(stateText, Lang.GetString("task_112"));
        }
        else if (m_curChapterInfo.status == 3)
        {
            stateGo.SetActive(true);
            //已领取
            mygui_ext.SetText(stateText, Lang.GetString("task_113"));
        }

        m_timeoutGo.SetActive(false);
        int now = TimeUtils.GetServerTimeSec();
        // The countdown shows only while the chapter has status 0 and its end time is still ahead.
        if (m_curChapterInfo.status == 0 && now < m_curChapterInfo.end_time)
        {
            m_timeoutGo.SetActive(true);
        }
        UnityEngine.UI.Text timeText = mygui_ext.FindChild(m_timeoutGo, "Text_Time", false, true).GetComponent<UnityEngine.UI.Text>();
        // The time text is refreshed every 0.5 seconds through updateActTime.
        mygui_ext.SetDynText(timeText, updateActTime, null, 0.5f);
    }

    string updateActTime(UnityEngine.UI.Text text, object data)
    {
        // For example, end time 1000 and server time 940 give 60 seconds to format. At or after
        // the end time it returns null and refreshes the whole view, and the countdown is then
        // hidden because now is no longer before end_time.
        int delta = m_curChapterInfo.end_time - TimeUtils.GetServerTimeSec();
        string timestr = null;
        if (delta > 0)
        {
            timestr = TimeUtils.Format_Time_By_Seconds(delta, false);
        }
        else
        {
            updateview();
        }
            
        return timestr;
    }

    void updateTask()
    {
        // Cleared before the null check, so a missing chapter leaves an empty list.
        m_taskList.RemoveAllItems(false);
        int prof = PluginMM.role.model.role.prof;
        if (m_curChapterInfo == null) return;

        //刷新任务目标和奖励列表
        for (int i = 0; i < m_curChapterInfo.arr_target.Count; i++)
        {

            PackTaskLimit.TaskLimitTarget taskTarget = m_curChapterInfo.arr_target[i];
            GameObject taskGo = m_taskList.AddItem();
            TaskLimitDetail taskdetail = DB.TaskLimitDetailMap[taskTarget.target_id];
            mygui_ext.SetData(taskGo, taskTarget);
            mygui_ext.SetText(mygui_ext.FindChild(taskGo, "Title", false, true), taskdetail.title);

            int itemid = 0;
            int itemnum = 0;
            Hashtable posconfig = ReflectionUtils2.GetFieldValue<Hashtable>(taskdetail, "rewards_" + prof);
            // Only the last entry enumerated is shown; a table of {"1001": 5} gives item 1001
            // times 5.
            foreach (DictionaryEntry entry in posconfig)
            {
                itemid = int.Parse(Convert.ToString(entry.Key));
                itemnum = Convert.ToInt32(entry.Value);
            }
            equip_ext.SetEquipBoxUI(mygui_ext.FindChild(taskGo, "Content/ItemIcon", false, true), itemid, itemnum, 0, 2, true, false, true, -1);

            GameObject btn = mygui_ext.FindChild(taskGo, "Get", false, true);
            GameObject btn1 = mygui_ext.FindChild(taskGo, "Go", false, true);
            GameObject stateText = mygui_ext.FindChild(taskGo, "Img_State", false, true);
            GameObject completeGo = mygui_ext.FindChild(taskGo, "Img_Complete", false, true);

            // Status 0 shows Go, 1 shows Get with an effect, 2 shows the complete image, and 3
            // shows the claimed text.
            btn.SetActive(taskTarget.status == 1);
            base.ClearEffect(btn);
            if (taskTarget.status == 1)
            {
                base.PlayEffect("0-54", btn, new Vector2(0, 0), 0f, -5);
            }
            btn1.SetActive(taskTarget.status == 0);
            // Both buttons carry the target's detail record, which OnClick reads back through
            // _cur_sender.
            mygui_ext.SetData(btn1, taskdetail);
            mygui_ext.SetData(btn, taskdetail);
            mygui_ext.SetText(stateText, "");
            completeGo.SetActive(false);

            if (taskTarget.status == 2)
            {
                completeGo.SetActive(true);
            }
            else if (taskTarget.status == 3)
            {
                //已领取
                mygui_ext.SetText(stateText, Lang.GetString("task_113"));
            }
        }
    }

    #endregion

    #region 响应事件
    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "Go":
                {
                    TaskLimitDetail pos = mygui_ext.GetData(_cur_sender) as TaskLimitDetail;
                    // Jumps to the target's function and closes the panel.
                    PluginMM.dailytask.GotoFunction(pos.func_id, 0, 0);
                    base.Hide();
                    break;
                }

            case "Get":
                {
                    TaskLimitDetail pos = mygui_ext.GetData(_cur_sender) as TaskLimitDetail;
                    // Claims one target by its detail id.
                    m_model.SendGetReward(m_curChapterInfo.task_id, pos.id);
                    break;
                }
            case "Get_All"://领取本章节奖励
                {
                    // A target id of 0 claims the reward of the whole chapter.
                    m_model.SendGetReward(m_curChapterInfo.task_id, 0);
                    break;
                }
            case "Button_Right":
                {
                    // The index moves only within the list bounds, and then the view is refreshed.
                    if (m_curChapterindex < m_model.chapterList.Count - 1)
                        m_curChapterindex++;
                    updateview();
                    return;
                }

            case "Button_Left":
                {
                    if (m_curChapterindex > 0)
                        m_curChapterindex--;
                    updateview();
                    break;
                }
            case "ImgBtn_Jiang":
                {
                    // Shows the tip for the chapter reward item that updateChapter stored.
                    PluginMM.packageControl.ShowItemTip(m_chapterItemid);
                    break;
                }

        }
    }
    #endregion
}
