/*
 * Shows a list of goddesses built from the model's party data, with the selected one drawn as a 3D
 * model in a scene room that renders into a RawImage. UpdateUI turns each party record into a
 * GoddessPartyInfo, picking its model resource from the mark value; for the dress case it also
 * works out a yifu id and a zishi id by comparing the times count with thresholds from DB.
 * Selecting a head, a yifu or a zishi toggle leads into UpdateRightInfo, or straight into the
 * UpdateGoddess coroutine, which chooses the camera, anchor node and animation for a zishi name.
 * The fields m_curgodinfo and m_curyifu carry the current choice between these handlers. OnShow
 * subscribes to two model events and OnHide removes them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using mygui2;

/// <summary>
/// Panel logic. OnInit creates the scene room once, OnShow and OnHide bind and unbind the model
/// events, and OnTerm destroys the room.
/// </summary>
public class GoddessPartyLogic : UILogic
{
    GoddessModel _model;

    /// <summary>
    /// The same "cont/headlist" object supplies both this List and the ToggleGroup below.
    /// updateHeadItem names each item "toggle" plus the goddess id, and UpdateUI uses that name to
    /// select an item by id.
    /// </summary>
    List m_headlist;
    ToggleGroup m_headtoggle;
    GuiSceneRoom _room;
    GameObject _root;
    /// <summary>
    /// Holds the info last passed to UpdateRightInfo. UpdateUI uses its goddess_id to keep the same
    /// goddess selected after a refresh, and the yifu and zishi code writes zishiid into it.
    /// </summary>
    GoddessPartyInfo m_curgodinfo;
    /// <summary>
    /// The dress entry whose res_id the zishi toggles pass to UpdateGoddess. The equipment click
    /// also reads its goddess_id.
    /// </summary>
    entity.GoddessYifu m_curyifu;
    int m_curgodid;
    /// <summary>
    /// The first UpdateGoddess run after the scene loads records the original yaw of body_sit and
    /// body_lay. Every later sit or lay pose restores that yaw, which undoes any rotation added by
    /// dragging.
    /// </summary>
    bool hasgetinitangle = false;
    float sitangle;
    float layangle;
    /// <summary>
    /// The previous selection effect is stopped before a new one starts, so this field tracks at
    /// most one live effect.
    /// </summary>
    SimpleEffect lasteffect;

    protected override void OnInit()
    {
        _model = PluginMM.goddess.model;
        m_headlist = FindChild("cont/headlist", false, true).GetComponent<List>();
        m_headtoggle = FindChild("cont/headlist", false, true).GetComponent<ToggleGroup>();
        // The room is created and its scene load begins here. UpdateGoddess waits on IsLoading, so
        // a model request made before the load finishes is held until it completes.
        _room = CustomRoom.CreateRoom<GuiSceneRoom>(GUILayerID.animation);
        _room.SetImage(FindChild<RawImage>("cont/image", false, true));
        _room.LoadScene("gui_goddess/partyparise.unity3d");
    }

    protected override void OnShow()
    {
        // UpdateUI runs before the subscriptions. Its isfirst=true travels on as updateFlag, so
        // the first display uses the sort_id 1 dress and leaves the zishi toggle selection alone.
        UpdateUI(true);
        PluginMM.goddess.model.OnGetPartyGoddess += UpdatePartyUI;
        PluginMM.goddess.model.OnGetPartyJiesuo += UpdateJiesuo;
    }

    protected override void OnHide()
    {
        // Removing the handlers stops model events from rebuilding the UI while the panel is
        // hidden. UpdateUI also returns early when the panel is not Visible.
        PluginMM.goddess.model.OnGetPartyGoddess -= UpdatePartyUI;
        PluginMM.goddess.model.OnGetPartyJiesuo -= UpdateJiesuo;
    }

    /// <summary>
    /// Adapter for the OnGetPartyGoddess event. It rebuilds the list with isfirst=false, so
    /// UpdateRightInfo resets the yifu and zishi toggles to their first entries.
    /// </summary>
    void UpdatePartyUI()
    {
        UpdateUI(false);
    }

    /// <summary>
    /// Returns without changes if the panel is hidden or no party data has arrived yet. Otherwise
    /// it clears the head list and builds a fresh GoddessPartyInfo for every party record.
    /// </summary>
    void UpdateUI(bool isfirst = false)
    {
        if (!Visible)
        {
            return;
        }
        if (PluginMM.goddess.model.partygoddess == null)
        {
            return;
        }
        m_headlist.RemoveAllItems(false);
        List<GoddessPartyInfo> tempdatas = new List<GoddessPartyInfo>();

        for (int i = 0; i < PluginMM.goddess.model.partygoddess.party.Count; i++)
        {
            PackGoddess.goddess_party partygods = PluginMM.goddess.model.partygoddess.party[i];
            GoddessPartyInfo tempdata = new GoddessPartyInfo();
            tempdata.goddess_id = partygods.goddess_id;
            tempdata.baseinfo = DB.GoddessBaseMap[tempdata.goddess_id];
            tempdata.times = partygods.times;
            tempdata.mark = partygods.mark;
            // The sort_id 1 entry serves as the goddess's base dress. A missing one is only
            // logged, and processing continues.
            entity.GoddessYifu gyi = DB.GoddessYifuList.Find(x => x.goddess_id == tempdata.goddess_id && x.sort_id == 1);
            if (gyi == null)
            {
                Debug.LogError(string.Format("party goddess {0} has no base dress", tempdata.goddess_id));
            }

            // mark 0 uses the 3D source from GoddessBase, and mark 1 uses the base dress resource.
            // Any other mark also falls back to the base dress while function 292 is closed; only
            // with it open are a yifu and zishi calculated.
            if (tempdata.mark == 0)
            {
                tempdata.sourceid = DB.GoddessBaseMap[tempdata.goddess_id].source_3d;
            }
            else if (tempdata.mark == 1)
            {
                tempdata.sourceid = int.Parse(gyi.res_id);
            }
            else if (!PluginMM.func_open.IsFuncOpen(292))
            {
                Debug.Log("party dress function is not open");
                tempdata.sourceid = int.Parse(gyi.res_id);
            }
            else
            {
                int curtimes = partygods.times;
                int yifuid = 0;
                int zishiid = 0;
                bool hasyifu = false;

                // Gathers the id and times threshold of every sort_id 2 dress for this goddess.
                List<YifuPair> ltyfpair = new List<YifuPair>();
                foreach (entity.GoddessYifu gy in DB.GoddessYifuList)
                {
                    if (gy.goddess_id == tempdata.goddess_id && gy.sort_id == 2)
                    {
                        YifuPair yp = new YifuPair();
                        yp.id = gy.id;
                        yp.times = gy.times;
                        ltyfpair.Add(yp);
                    }
                }

                // With times 0 the dress with the lowest threshold is chosen. Otherwise the
                // thresholds are sorted descending and the first one not above times wins.
                // Example: thresholds 0, 5, 10 and times 7 give the order 10, 5, 0, and 5 is
                // picked. If every threshold is above times, the last entry (the lowest threshold)
                // is used.
                if (tempdata.times == 0)
                {
                    ltyfpair.Sort((a, b) => a.times.CompareTo(b.times));
                    yifuid = ltyfpair[0].id;
                    hasyifu = true;
                }
                else
                {
                    ltyfpair.Sort((a, b) => -a.times.CompareTo(b.times));
                    foreach (YifuPair yp in ltyfpair)
                    {
                        if (curtimes >= yp.times)
                        {
                            yifuid = yp.id;
                            hasyifu = true;
                            break;
                        }
                    }
                    if (!hasyifu)
                    {
                        yifuid = ltyfpair[ltyfpair.Count - 1].id;
                        hasyifu = true;
                    }
                }

                if (hasyifu)
                {
                    List<ZishiPair> ltzspair = new List<ZishiPair>();
                    // In zishi_cond, keys are parsed as zishi ids and values as times thresholds.
                    // The highest threshold not above times decides the zishi. Example: {3:5,
                    // 4:20} with times 12 picks 3. If no threshold is met, zishiid stays 0.
                    foreach (DictionaryEntry kvp in DB.GoddessYifuList.Find(x => x.id == yifuid).zishi_cond)
                    {
                        ZishiPair zp = new ZishiPair();
                        zp.zishiid = int.Parse(kvp.Key.ToString());
                        zp.times = int.Parse(kvp.Value.ToString());
                        ltzspair.Add(zp);
                    }
                    ltzspair.Sort((a, b) => -a.times.CompareTo(b.times));
                    foreach (ZishiPair zp in ltzspair)
                    {
                        if (curtimes >= zp.times)
                        {
                            zishiid = zp.zishiid;
                            break;
                        }
                    }
                }

                tempdata.sourceid = int.Parse(DB.GoddessYifuList.Find(x => x.id == yifuid).res_id);
                tempdata.zishiid = zishiid;
                tempdata.yifuid = yifuid;
            }

            tempdatas.Add(tempdata);
        }

        // updateHeadItem fills each item in turn. The selection is then restored: the previously
        // shown goddess is looked up by id, and the first item is used when nothing was shown
        // before.
        m_headlist.UpdateItems(tempdatas, updateHeadItem, 0);
        GoddessPartyInfo cur = null;
        if (m_curgodinfo != null)
        {
            cur = tempdatas.Find(x => x.goddess_id == m_curgodinfo.goddess_id);
        }
        else
        {
            cur = tempdatas[0];
        }

        // This name matches the one set in updateHeadItem.
        string cursel = "toggle" + cur.goddess_id;
        m_headtoggle.SelectItemById(cursel);
        m_headlist.MoveToItem(cur, true, true);
        if (lasteffect != null)
        {
            lasteffect.StopNow();
        }
        // The selection effect is attached to the toggle that is now selected in the group.
        lasteffect = PlayEffect("ui_goddess_select", m_headtoggle.GetFirstSelected().gameObject, Vector2.zero, 0f, -5);
        // isfirst is passed on as UpdateRightInfo's updateFlag.
        UpdateRightInfo(cur, isfirst);
    }

    /// <summary>
    /// Names the item, sets its head image and stores the info so the click and change handlers can
    /// read it back with GetData. The red-dot flag is keyed by "goddessparty_" plus the item name.
    /// It is added when the goddess's mihui_equip_id count is above zero and removed otherwise.
    /// </summary>
    void updateHeadItem(GameObject item, GoddessPartyInfo godinfo)
    {
        item.name = "toggle" + godinfo.goddess_id;
        GoddessUtils.SetGodHead(item, godinfo.goddess_id, 0, 0, 0);
        mygui_ext.SetData(item, godinfo);

        entity.GoddessBase e = DB.GoddessBaseMap[godinfo.goddess_id];
        bool equipisnull = e == null || PluginMM.packageControl.model.GetEquipNumberByID(e.mihui_equip_id, false) <= 0;
        if (equipisnull)
        {
            UILogic.RemoveFlag("goddessparty_" + item.name);
        }
        else
        {
            UILogic.AddFlag("goddessparty_" + item.name, FlagType.RedDot, null, false, -17f, -17f);
        }
    }

    protected override void OnTerm()
    {
        // A second call finds _room null and returns early.
        if (_room == null)
        {
            return;
        }
        _room.Destroy();
        _room = null;
    }

    /*拖拽模型视图*/

    protected override void OnDrag(string id)
    {
        // The drag fraction becomes degrees. Example: delta.x 0.25 gives -45, so dragging right
        // turns the model the other way.
        UnityEngine.EventSystems.DragEventData _data = _cur_event_data.drag_data;
        Vector2 delta = _data.GetDeltaDragRate();
        float angle = -delta.x * 180f;

        string zishiname = "";
        // The zishi comes from the selected zishi toggle, or is treated as zishititlebg when
        // nothing is selected.
        Toggle selected = FindChild("zishibg", false, true).GetComponent<ToggleGroup>().GetFirstSelected();
        if (selected != null)
        {
            ZishiInfo info = mygui_ext.GetData(selected) as ZishiInfo;
            zishiname = info.zishiname;
        }
        else
        {
            zishiname = "zishititlebg";
        }
        Log.LogInfo("[GoddessPartyLogic],(OnDrag)", delta, angle, zishiname);

        if (zishiname == null)
        {
            return;
        }

        GameObject side = null;
        string bodyname = null;
        // The node choice mirrors UpdateGoddess: side_right for zishititlebg, side_left with
        // body_sit for zishi2, side_mid with body_lay for zishi3 to zishi5. Any other name ends
        // the drag.
        if (zishiname == "zishititlebg")
        {
            side = mygui_ext.FindChild(_root, "side_right", false, true);
        }
        else if (zishiname == "zishi2")
        {
            side = mygui_ext.FindChild(_root, "side_left", false, true);
            bodyname = "body_sit";
        }
        else if (zishiname == "zishi3" || zishiname == "zishi4" || zishiname == "zishi5")
        {
            side = mygui_ext.FindChild(_root, "side_mid", false, true);
            bodyname = "body_lay";
        }
        else
        {
            return;
        }

        if (side == null)
        {
            return;
        }

        // The yaw of the anchor's last child is rotated and keeps adding up across drags. In sit
        // and lay poses the named body is turned too; UpdateGoddess later restores only that body.
        GameObject last = side.transform.GetChild(side.transform.childCount - 1).gameObject;
        if (last != null)
        {
            Vector3 euler = last.transform.localEulerAngles;
            euler.y += angle;
            last.transform.localEulerAngles = euler;
        }

        if (bodyname == null)
        {
            return;
        }

        GameObject body = mygui_ext.FindChild(side, bodyname, false, true);
        if (body != null)
        {
            Vector3 euler = body.transform.localEulerAngles;
            euler.y += angle;
            body.transform.localEulerAngles = euler;
        }
    }

    protected override void OnClick(string id)
    {
        if (id == "equipment")
        {
            // Sends the id of the sort_id 1 dress entry for the goddess of m_curyifu, then enters
            // the team game type directly.
            int curgoddessid = DB.GoddessYifuList.Find(x => x.goddess_id == m_curyifu.goddess_id && x.sort_id == 1).id;
            PluginMM.goddess.model.SendC2M_GODDESS_MIHUI_CHOOSE_PARTY(curgoddessid);
            PluginMM.team.EnterDirect(entity.Statics.PK_GAME_TYPE_ID_GODDESS_PARTY, 0);
            return;
        }

        if (id == "festivalbtn")
        {
            ToggleGroup tg = FindChild<ToggleGroup>("cont/headlist", false, true);
            // The target is the info stored on the selected head toggle. When the count of that
            // goddess's mihui_equip_id is exactly 0, a tip naming the equipment is shown instead
            // of the enter panel.
            GoddessPartyInfo curgodinfo = mygui_ext.GetData(tg.GetFirstSelected()) as GoddessPartyInfo;

            entity.GoddessBase go = DB.GoddessBaseMap[curgodinfo.goddess_id];
            if (go != null && PluginMM.packageControl.model.GetEquipNumberByID(go.mihui_equip_id, false) == 0)
            {
                BaseMM.notice.ShowTip(Lang.GetString("goddessequipnoequip", DB.EquipBaseMap[go.mihui_equip_id].title), false, false);
                return;
            }
            PluginMM.goddness_date.ShowEnterPanle(curgodinfo.goddess_id);
            return;
        }

        if (id == "jiesuobtn")
        {
            ToggleGroup tg = FindChild<ToggleGroup>("cont/headlist", false, true);
            GoddessPartyInfo curgodinfo = mygui_ext.GetData(tg.GetFirstSelected()) as GoddessPartyInfo;
            // The reply arrives through OnGetPartyJiesuo, which calls UpdateJiesuo.
            PluginMM.goddess.model.SendC2M_GODDESS_PARTY_YIFU_JIESUO(curgodinfo.goddess_id, 1);
            return;
        }

        if (id == "enchongbtn")
        {
            ToggleGroup tg = FindChild<ToggleGroup>("cont/headlist", false, true);
            GoddessPartyInfo curgodinfo = mygui_ext.GetData(tg.GetFirstSelected()) as GoddessPartyInfo;

            // The goddess id and her current times count are passed to the enchong panel.
            GoddessEnchongPanel.ShowPanel(curgodinfo.goddess_id, curgodinfo.times);
        }
    }

    protected override void OnChange(string id)
    {
        // A new head selection moves the effect to the chosen item and refreshes the right side
        // with updateFlag false, which resets the yifu and zishi toggles. It then plays the
        // goddess's voice.
        if (id == "headlist")
        {
            ToggleGroup tg = _cur_sender.GetComponent<ToggleGroup>();
            GameObject selitem = tg.GetFirstSelected().gameObject;
            GoddessPartyInfo selgodinfo = mygui_ext.GetData(selitem) as GoddessPartyInfo;
            entity.GoddessBase baseinfo = selgodinfo.baseinfo;
            if (lasteffect != null)
            {
                lasteffect.StopNow();
            }
            lasteffect = PlayEffect("ui_goddess_select", selitem, Vector2.zero, 0f, -5);
            UpdateRightInfo(selgodinfo, false);
            SoundManager.PlaySpeak(baseinfo.sound_id);
            return;
        }

        // A new dress was chosen, so the zishi list is rebuilt for it. zishititlebg and zishi2 are
        // always present, followed by zishi3 up to the computed zishiid. Example: zishiid 5 adds
        // zishi3, zishi4 and zishi5 for five toggles in total; zishiid 0 or 2 leaves only the
        // fixed two.
        if (id == "yifulist")
        {
            Toggle t = FindChild("yifulist", false, true).GetComponent<ToggleGroup>().GetFirstSelected();
            entity.GoddessYifu godyifu = mygui_ext.GetData(t) as entity.GoddessYifu;
            m_curyifu = godyifu;

            List list = FindChild<List>("cont/zishibg", false, true);
            list.RemoveAllItems(false);

            GameObject go = list.AddItem();
            ZishiInfo _info = new ZishiInfo();
            _info.zishiname = "zishititlebg";
            mygui_ext.SetData(go, _info);
            mygui_ext.SetSprite(mygui_ext.FindChild(go, "without", false, true), GetSpriteIdByZishiName(_info.zishiname, false));
            mygui_ext.SetSprite(mygui_ext.FindChild(go, "illumed", false, true), GetSpriteIdByZishiName(_info.zishiname, true));

            go = list.AddItem();
            _info = new ZishiInfo();
            _info.zishiname = "zishi2";
            mygui_ext.SetSprite(mygui_ext.FindChild(go, "without", false, true), GetSpriteIdByZishiName(_info.zishiname, false));
            mygui_ext.SetSprite(mygui_ext.FindChild(go, "illumed", false, true), GetSpriteIdByZishiName(_info.zishiname, true));
            mygui_ext.SetData(go, _info);

            List<ZishiPair> ltzspair = new List<ZishiPair>();
            foreach (DictionaryEntry kvp in godyifu.zishi_cond)
            {
                ZishiPair zp = new ZishiPair();
                zp.zishiid = int.Parse(kvp.Key.ToString());
                zp.times = int.Parse(kvp.Value.ToString());
                ltzspair.Add(zp);
            }
            // Resetting to 0 before the search means a dress whose thresholds are all above times
            // unlocks nothing beyond the fixed two entries.
            m_curgodinfo.zishiid = 0;
            ltzspair.Sort((a, b) => -a.times.CompareTo(b.times));
            foreach (ZishiPair zp in ltzspair)
            {
                if (m_curgodinfo.times >= zp.times)
                {
                    m_curgodinfo.zishiid = zp.zishiid;
                    break;
                }
            }

            for (int curzishiid = 3; curzishiid <= m_curgodinfo.zishiid; curzishiid++)
            {
                go = list.AddItem();
                _info = new ZishiInfo();
                _info.zishiname = "zishi" + curzishiid;
                mygui_ext.SetSprite(mygui_ext.FindChild(go, "without", false, true), GetSpriteIdByZishiName(_info.zishiname, false));
                mygui_ext.SetSprite(mygui_ext.FindChild(go, "illumed", false, true), GetSpriteIdByZishiName(_info.zishiname, true));
                mygui_ext.SetData(go, _info);
            }

            // The first zishi (zishititlebg) is selected and the model reloads with the new dress
            // resource.
            FindChild<ToggleGroup>("cont/zishibg", false, true).SelectItemByIndex(0);
            Toggle zishitoggle = FindChild("zishibg", false, true).GetComponent<ToggleGroup>().GetFirstSelected();
            ZishiInfo selinfo = mygui_ext.GetData(zishitoggle) as ZishiInfo;
            Debug.Log("zishiname:" + selinfo.zishiname);
            StartTask("changegodid", UpdateGoddess(m_curgodid, int.Parse(m_curyifu.res_id), selinfo.zishiname));
            return;
        }

        if (id == "zishibg")
        {
            Toggle t = FindChild("zishibg", false, true).GetComponent<ToggleGroup>().GetFirstSelected();
            ZishiInfo info = mygui_ext.GetData(t) as ZishiInfo;
            Debug.Log("zishiname:" + info.zishiname);
            // Reloads the model in the chosen pose, keeping the current dress resource.
            StartTask("changegodid", UpdateGoddess(m_curgodid, int.Parse(m_curyifu.res_id), info.zishiname));
        }
    }

    void UpdateJiesuo(int goddess_id, int mark)
    {
        // The new mark is written into the info of the currently selected head item, which is then
        // stored back. The right side is refreshed with updateFlag false and the camera animation
        // task is started.
        ToggleGroup tg = FindChild<ToggleGroup>("cont/headlist", false, true);
        GoddessPartyInfo curgodinfo = mygui_ext.GetData(tg.GetFirstSelected()) as GoddessPartyInfo;
        curgodinfo.mark = mark;
        mygui_ext.SetData(tg.GetFirstSelected(), curgodinfo);
        GameObject centerpanel = FindChild("cont/goddesscenterpanel", false, true);
        PlayEffect("ui_goddess_jiesuo", centerpanel, new Vector2(0f, 0f), 5f, -5);
        UpdateRightInfo(curgodinfo, false);
        StartTask("playgoddessnearby", PlayGoddessNearbyWithAnim());
    }

    /// <summary>
    /// Maps each of the five zishi names to an on or off sprite id. Any other name returns an empty
    /// string.
    /// </summary>
    string GetSpriteIdByZishiName(string zishi, bool isselected = false)
    {
        switch (zishi)
        {
            case "zishititlebg":
                return isselected ? "common/zishibd" : "common/zishibd_off";
            case "zishi2":
                return isselected ? "common/zishibdB" : "common/zishibdB_off";
            case "zishi3":
                return isselected ? "common/zishibdC" : "common/zishibdC_off";
            case "zishi4":
                return isselected ? "common/zishibdA" : "common/zishibdA_off";
            case "zishi5":
                return isselected ? "common/zishibdD" : "common/zishibdD_off";
        }

        return "";
    }

    /// <summary>
    /// Records the goddess as current, shows her nick, then configures buttons, the dress list and
    /// the model in one of three ways chosen by mark.
    /// </summary>
    void UpdateRightInfo(GoddessPartyInfo info, bool updateFlag)
    {
        GoddessPartyInfo curgodinfo = info;
        m_curgodid = curgodinfo.goddess_id;
        m_curgodinfo = curgodinfo;

        mygui_ext.SetText(FindChild("cont/goddesscenterpanel/rolemid/zhiye", false, true), DB.GoddessBaseMap[curgodinfo.goddess_id].goddess_nick);
        GameObject mihuiinfo = FindChild("cont/goddesscenterpanel/rolemihui");
        entity.GoddessYifu curyifu = null;
        GameObject yifubg = FindChild("cont/yifubg", false, true);

        // A mark of 0 shows only the jiesuo button, hides the dress list and shows the 3D model
        // from GoddessBase in the zishititlebg pose.
        if (curgodinfo.mark == 0)
        {
            mygui_ext.FindChild(mihuiinfo, "festivalbtn", false, true).SetActive(false);
            mygui_ext.FindChild(mihuiinfo, "equipment", false, true).SetActive(false);
            mygui_ext.FindChild(mihuiinfo, "jiesuobtn", false, true).SetActive(true);
            yifubg.SetActive(false);

            entity.GoddessBase baseinfo = DB.GoddessBaseMap[curgodinfo.goddess_id];
            StartTask("changegodid", UpdateGoddess(curgodinfo.goddess_id, baseinfo.source_3d, "zishititlebg"));
        }
        else if (curgodinfo.mark == 1 || !PluginMM.func_open.IsFuncOpen(292))
        {
            curyifu = DB.GoddessYifuList.Find(x => x.goddess_id == curgodinfo.goddess_id && x.sort_id == 1);
            m_curyifu = curyifu;

            mygui_ext.FindChild(mihuiinfo, "festivalbtn", false, true).SetActive(true);
            mygui_ext.FindChild(mihuiinfo, "equipment", false, true).SetActive(true);
            mygui_ext.FindChild(mihuiinfo, "jiesuobtn", false, true).SetActive(false);
            yifubg.SetActive(false);

            StartTask("changegodid", UpdateGoddess(curgodinfo.goddess_id, int.Parse(curyifu.res_id), "zishititlebg"));

            entity.GoddessBase god = DB.GoddessBaseMap[curgodinfo.goddess_id];
            bool equipisnull = god == null || PluginMM.packageControl.model.GetEquipNumberByID(god.mihui_equip_id, false) <= 0;
            FindChild("cont/goddesscenterpanel/qiantai", false, true).SetActive(!equipisnull);
        }
        else
        {
            mygui_ext.FindChild(mihuiinfo, "festivalbtn", false, true).SetActive(true);
            mygui_ext.FindChild(mihuiinfo, "equipment", false, true).SetActive(true);
            mygui_ext.FindChild(mihuiinfo, "jiesuobtn", false, true).SetActive(false);
            yifubg.SetActive(true);

            List yifulist = mygui_ext.FindChild<List>(yifubg, "scroll/yifulist", false, true);
            yifulist.RemoveAllItems(false);
            foreach (entity.GoddessYifu gy in DB.GoddessYifuList)
            {
                // Lists only the sort_id 2 dresses whose id does not go above the yifuid that
                // UpdateUI computed for this goddess.
                if (gy.goddess_id == curgodinfo.goddess_id && gy.id <= curgodinfo.yifuid && gy.sort_id == 2)
                {
                    GameObject newlogic = yifulist.AddItem();
                    mygui_ext.SetRawImage(mygui_ext.FindChild(newlogic, "without", false, true), gy.pic_id);
                    mygui_ext.SetData(newlogic, gy);
                }
            }

            // With updateFlag false the first dress is selected and used. With true the sort_id 1
            // base dress becomes m_curyifu while the list's selection is left alone.
            if (!updateFlag)
            {
                ToggleGroup yifutoggle = mygui_ext.FindChild<ToggleGroup>(yifubg, "scroll/yifulist", false, true);
                yifutoggle.SelectItemByIndex(0);
                m_curyifu = yifutoggle.GetSelectedItemData() as entity.GoddessYifu;
            }
            else
            {
                curyifu = DB.GoddessYifuList.Find(x => x.goddess_id == curgodinfo.goddess_id && x.sort_id == 1);
                m_curyifu = curyifu;
            }

            List zishiylist = FindChild<List>("cont/zishibg", false, true);
            zishiylist.RemoveAllItems(false);

            GameObject go1 = zishiylist.AddItem();
            ZishiInfo zinfo = new ZishiInfo();
            zinfo.zishiname = "zishititlebg";
            mygui_ext.SetSprite(mygui_ext.FindChild(go1, "without", false, true), GetSpriteIdByZishiName(zinfo.zishiname, false));
            mygui_ext.SetSprite(mygui_ext.FindChild(go1, "illumed", false, true), GetSpriteIdByZishiName(zinfo.zishiname, true));
            mygui_ext.SetData(go1, zinfo);

            go1 = zishiylist.AddItem();
            zinfo = new ZishiInfo();
            zinfo.zishiname = "zishi2";
            mygui_ext.SetSprite(mygui_ext.FindChild(go1, "without", false, true), GetSpriteIdByZishiName(zinfo.zishiname, false));
            mygui_ext.SetSprite(mygui_ext.FindChild(go1, "illumed", false, true), GetSpriteIdByZishiName(zinfo.zishiname, true));
            mygui_ext.SetData(go1, zinfo);

            // Builds the zishi list the same way as the yifulist handler, but from m_curyifu and
            // m_curgodinfo.times.
            List<ZishiPair> ltpair = new List<ZishiPair>();

            foreach (DictionaryEntry kvp in m_curyifu.zishi_cond)
            {
                ZishiPair zp = new ZishiPair();
                zp.zishiid = int.Parse(kvp.Key.ToString());
                zp.times = int.Parse(kvp.Value.ToString());

                ltpair.Add(zp);
            }
            m_curgodinfo.zishiid = 0;

            ltpair.Sort((a, b) => -a.times.CompareTo(b.times));

            foreach (ZishiPair zp in ltpair)
            {
                if (m_curgodinfo.times >= zp.times)
                {
                    m_curgodinfo.zishiid = zp.zishiid;
                    break;
                }
            }

            for (int curzishiid = 3; curzishiid <= m_curgodinfo.zishiid; curzishiid++)
            {
                go1 = zishiylist.AddItem();
                zinfo = new ZishiInfo();
                zinfo.zishiname = "zishi" + curzishiid;
                mygui_ext.SetSprite(mygui_ext.FindChild(go1, "without", false, true), GetSpriteIdByZishiName(zinfo.zishiname, false));
                mygui_ext.SetSprite(mygui_ext.FindChild(go1, "illumed", false, true), GetSpriteIdByZishiName(zinfo.zishiname, true));
                mygui_ext.SetData(go1, zinfo);
            }

            if (!updateFlag)
            {
                FindChild<ToggleGroup>("cont/zishibg", false, true).SelectItemByIndex(0);
            }

            // The model always reloads in the zishititlebg pose, whichever zishi toggle stays
            // selected when updateFlag is true.
            StartTask("changegodid", UpdateGoddess(curgodinfo.goddess_id, int.Parse(m_curyifu.res_id), "zishititlebg"));

            entity.GoddessBase god = DB.GoddessBaseMap[curgodinfo.goddess_id];
            bool equipisnull = god == null || PluginMM.packageControl.model.GetEquipNumberByID(god.mihui_equip_id, false) <= 0;
            FindChild("cont/goddesscenterpanel/qiantai", false, true).SetActive(!equipisnull);
        }

        SoundManager.PlaySpeak(m_curgodinfo.baseinfo.sound_id);

        // Any non-zero mark shows the riliright node and the times count text.
        if (curgodinfo.mark != 0)
        {
            FindChild("cont/goddesscenterpanel/riliright", false, true).SetActive(true);
            mygui_ext.SetText(FindChild("cont/goddesscenterpanel/djmc", false, true), "次数" + curgodinfo.times);
        }
        else
        {
            FindChild("cont/goddesscenterpanel/riliright", false, true).SetActive(false);
        }

        // When function 306 is closed, riliright and enchong are hidden, overriding the step
        // above.
        if (PluginMM.func_open.IsFuncOpen(306))
        {
            return;
        }
        mygui_ext.SetActiveIfNeed(FindChild("cont/goddesscenterpanel/riliright"), false);
        mygui_ext.SetActiveIfNeed(FindChild("cont/goddesscenterpanel/enchong"), false);
    }

    /// <summary>
    /// Coroutine that waits for the room's scene to finish loading, then shows a goddess with the
    /// given resource id in the pose named by zishiname.
    /// </summary>
    System.Collections.IEnumerator UpdateGoddess(int goddess_id, int source_id, string zishiname)
    {
        NvshenAppearData appearData = new NvshenAppearData();
        appearData.SetBaseId(goddess_id);
        appearData.res_id = source_id;
        GameObject bg = null;
        Camera camera = null;

        while (_room.IsLoading)
        {
            yield return 100;
        }

        _root = _room.GetSceneRoot();
        if (!hasgetinitangle)
        {
            hasgetinitangle = true;
            sitangle = mygui_ext.FindChild(mygui_ext.FindChild(_root, "side_left", false, true), "body_sit", false, true).transform.localEulerAngles.y;
            layangle = mygui_ext.FindChild(mygui_ext.FindChild(_root, "side_mid", false, true), "body_lay", false, true).transform.localEulerAngles.y;
        }

        bool showweizhi = false;
        bool showweizhi1 = false;
        bool showweizhi2 = false;
        string aniName = "";
        GameObject body = null;
        float bodyangle = 0f;

        // zishititlebg uses dapeicamera1, side_right and huanhuaweizhi2. zishi2 uses
        // huanhuacamera1, side_left, body_sit and huanhuaweizhi. zishi3 to zishi5 share
        // huanhuacamera2, side_mid, body_lay and huanhuaweizhi1 but play different animations. An
        // unmatched name leaves camera and bg null and all three weizhi flags false.
        if (zishiname == "zishititlebg")
        {
            camera = mygui_ext.FindChild(_root, "dapeicamera1", false, true).GetComponent<Camera>();
            bg = mygui_ext.FindChild(_root, "side_right", false, true);
            showweizhi2 = true;
            aniName = "zishititlebg";
        }
        else if (zishiname == "zishi2")
        {
            camera = mygui_ext.FindChild(_root, "huanhuacamera1", false, true).GetComponent<Camera>();
            bg = mygui_ext.FindChild(_root, "side_left", false, true);
            showweizhi = true;
            aniName = "zishi2";
            body = mygui_ext.FindChild(bg, "body_sit", false, true);
            bodyangle = sitangle;
        }
        else if (zishiname == "zishi3")
        {
            camera = mygui_ext.FindChild(_root, "huanhuacamera2", false, true).GetComponent<Camera>();
            bg = mygui_ext.FindChild(_root, "side_mid", false, true);
            showweizhi1 = true;
            aniName = "hh_ygoya";
            body = mygui_ext.FindChild(bg, "body_lay", false, true);
            bodyangle = layangle;
        }
        else if (zishiname == "zishi4")
        {
            camera = mygui_ext.FindChild(_root, "huanhuacamera2", false, true).GetComponent<Camera>();
            bg = mygui_ext.FindChild(_root, "side_mid", false, true);
            showweizhi1 = true;
            aniName = "hh_ntouzi";
            body = mygui_ext.FindChild(bg, "body_lay", false, true);
            bodyangle = layangle;
        }
        else if (zishiname == "zishi5")
        {
            camera = mygui_ext.FindChild(_root, "huanhuacamera2", false, true).GetComponent<Camera>();
            bg = mygui_ext.FindChild(_root, "side_mid", false, true);
            showweizhi1 = true;
            aniName = "hh_play";
            body = mygui_ext.FindChild(bg, "body_lay", false, true);
            bodyangle = layangle;
        }

        // Puts the sit or lay body back to the yaw recorded on the first run, discarding earlier
        // drag rotation.
        if (body != null)
        {
            Vector3 euler = body.transform.localEulerAngles;
            euler.y = bodyangle;
            body.transform.localEulerAngles = euler;
        }

        GameObject huanhuaweizhi = null;
        if (showweizhi)
        {
            huanhuaweizhi = mygui_ext.FindChild(_root, "huanhuaweizhi", false, true);
        }
        if (showweizhi1)
        {
            huanhuaweizhi = mygui_ext.FindChild(_root, "huanhuaweizhi1", false, true);
        }
        if (showweizhi2)
        {
            huanhuaweizhi = mygui_ext.FindChild(_root, "huanhuaweizhi2", false, true);
        }
        // All three weizhi nodes are set each time, so only the one for this pose stays active.
        mygui_ext.FindChild(_root, "huanhuaweizhi", false, true).SetActive(showweizhi);
        mygui_ext.FindChild(_root, "huanhuaweizhi1", false, true).SetActive(showweizhi1);
        mygui_ext.FindChild(_root, "huanhuaweizhi2", false, true).SetActive(showweizhi2);

        // Attaches the appearance under the chosen anchor, switches to the pose camera with its
        // weizhi node, and loops the pose animation.
        _room.SetAppearData(bg, appearData);
        _room.ChangeCamera(camera, huanhuaweizhi);
        _room.GetAppear().PlayCustomAnim(aniName, obj.ObjAnimType.Idle, obj.ObjAnimPlayMode.Play, WrapMode.Loop);
        yield return null;
    }

    System.Collections.IEnumerator PlayGoddessNearbyWithAnim()
    {
        // After the first yield, plays the Animation component on dapeicamera1 if it has one.
        yield return 100;
        Animation anim = mygui_ext.FindChild(_root, "dapeicamera1", false, true).GetComponent<Animation>();
        if (anim != null)
        {
            anim.Play();
        }
        yield return null;
    }

    /// <summary>
    /// Moves dapeicamera1 in three phases: 10 steps toward nearpos, a pause, 40 steps up to
    /// highpos's height, then 20 steps back to where it started. Each step's target sits a fraction
    /// (i+1)/n along a straight line, and the camera moves 0.8 of the way from its current position
    /// toward it. Example: a start y of 1.0 and near y of 0.66 give a first target of 0.966, and
    /// the camera lands at 0.9728.
    /// </summary>
    System.Collections.IEnumerator PlayGoddessNearby()
    {
        Vector3 nearpos = new Vector3(0f, 0.66f, 0.61f);
        Vector3 highpos = new Vector3(0f, 1.88f, 0.61f);
        GameObject camobj = mygui_ext.FindChild(_root, "dapeicamera1", false, true);
        Vector3 startpos = mygui_ext.FindChild(_root, "dapeicamera1", false, true).transform.localPosition;

        for (int i = 0; i < 10; i++)
        {
            float x = startpos.x + (nearpos.x - startpos.x) * (i + 1) / 10f;
            float y = startpos.y + (nearpos.y - startpos.y) * (i + 1) / 10f;
            float z = startpos.z + (nearpos.z - startpos.z) * (i + 1) / 10f;
            Vector3 curpos = mygui_ext.FindChild(_root, "dapeicamera1", false, true).transform.localPosition;
            camobj.transform.localPosition = new Vector3(Mathf.Lerp(curpos.x, x, 0.8f), Mathf.Lerp(curpos.y, y, 0.8f), Mathf.Lerp(curpos.z, z, 0.8f));
            yield return 25;
        }
        yield return 1000;

        for (int i = 0; i < 40; i++)
        {
            float y = nearpos.y + (highpos.y - nearpos.y) * (i + 1) / 40f;
            Vector3 curpos = mygui_ext.FindChild(_root, "dapeicamera1", false, true).transform.localPosition;
            float cury = Mathf.Lerp(curpos.y, y, 0.8f);
            // During the climb, x and z stay fixed at highpos and only y moves.
            camobj.transform.localPosition = new Vector3(highpos.x, cury, highpos.z);
            yield return 50;
        }

        for (int i = 0; i < 20; i++)
        {
            float x = highpos.x + (startpos.x - highpos.x) * (i + 1) / 20f;
            float y = highpos.y + (startpos.y - highpos.y) * (i + 1) / 20f;
            float z = highpos.z + (startpos.z - highpos.z) * (i + 1) / 20f;
            Vector3 curpos = mygui_ext.FindChild(_root, "dapeicamera1", false, true).transform.localPosition;
            camobj.transform.localPosition = new Vector3(Mathf.Lerp(curpos.x, x, 0.8f), Mathf.Lerp(curpos.y, y, 0.8f), Mathf.Lerp(curpos.z, z, 0.8f));
            yield return 25;
        }

        // Snaps to the exact starting position, removing what the 0.8 blending still left over.
        camobj.transform.localPosition = startpos;
        yield return null;
    }
}
