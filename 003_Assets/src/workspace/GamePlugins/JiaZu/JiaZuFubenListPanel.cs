/*
 * Builds a scrolling, snap-to-centre list of the rows in DB.FamilySublineList, padded with blank
 * rows at both ends, plus a right-hand panel. That panel shows a scene's name and intro, the
 * merged reward and join_reward items, and a start button whose label depends on the family
 * record's status and the model's usertype. InitUI fills the list and picks the first selection
 * each time the panel is shown. Toggle changes, scroll stops and the model's OnReceiveMyFamily
 * event all route the chosen row into UpdateRight. The fields _fb and subline_id hold the family's
 * current record and its row id, and must be set before UpdateRight or EnterGame read them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;

using UnityEngine;
using UnityEngine.UI;
using UI = UnityEngine.UI;

/// <summary>
/// 家族副本
/// </summary>
public partial class JiaZuFubenListPanel : mygui2.MyPanel2
{
    JiaZuModel _model;
    PackFamily.family_fb _fb;

    /// <summary>
    /// Height of one list row and of the scroll viewport, measured in InitUI; OnScrollStop uses
    /// both to map a scroll position to a row index.
    /// </summary>
    float listHeight;
    float scrollheight;
    /// <summary>
    /// Number of blank padding rows added before and after the real rows.
    /// </summary>
    private int blankcount;
    /// <summary>
    /// Id of the row the family record names, or of the first row when the status is not 2, 3 or 4;
    /// UpdateRight and EnterGame compare the selected row against it.
    /// </summary>
    private int subline_id;
    private bool is_update;

    protected override void OnInit()
    {
        _model = PluginMM.jiazu.model;
    }

    protected override void OnShow()
    {
        // Subscribed here and removed in OnHide, so refreshes arrive only while the panel is
        // shown; the two must stay paired.
        _model.OnReceiveMyFamily += HandleOnReceiveMyFamily;

        InitUI();
    }

    void HandleOnReceiveMyFamily()
    {
        // Refreshes _fb before UpdateRight, which reads its scene_id and status; if no row matches
        // fb_id, Find returns null and UpdateRight does nothing.
        _fb = _model._family.trees.fb;
        subline_id = _fb.fb_id;
        entity.FamilySubline tData = DB.FamilySublineList.Find(_ => _.id == _fb.fb_id);

        UpdateRight(tData);
    }

    protected override void OnHide()
    {
        _model.OnReceiveMyFamily -= HandleOnReceiveMyFamily;
    }

    UI.List _item_list;
    GameObject _first_sel_item;
    void InitUI()
    {
        _item_list = FindChild<UI.List>(mygui.LIST_REWARD);

        GameObject go = FindChild(mygui.LIST_FUBEN_LIST);

        RectTransform rect = mygui_ext.FindChild(go, mygui.RECT_ITEM).GetComponent<RectTransform>();
        listHeight = rect.rect.height;

        GameObject scroll = FindChild("ScrollView");
        rect = scroll.GetComponent<RectTransform>();
        scrollheight = rect.rect.height;

        // Enough blank rows to let the first and last real rows reach the viewport centre. For
        // example, a 600-high viewport with 100-high rows gives (int)(600 / 200) = 3 blank rows at
        // each end.
        blankcount = (int)(scrollheight / (2f * listHeight));

        List<entity.FamilySubline> item_list = new List<entity.FamilySubline>();

        for (int i = 0; i < blankcount; ++i)
        {
            item_list.Add(new entity.FamilySubline());
        }

        item_list.AddRange(DB.FamilySublineList);

        for (int i = 0; i < blankcount; ++i)
        {
            item_list.Add(new entity.FamilySubline());
        }

        // UpdateItems calls UpdateFubenList for each row, which also records _first_sel_item for
        // the row matching the family's fb_id.
        go.GetComponent<UI.List>().UpdateItems(item_list, UpdateFubenList);

        _fb = _model._family.trees.fb;

        // For status 2, 3 or 4 the panel starts on the family's own row; otherwise it starts on
        // the first configured row, which assumes DB.FamilySublineList is not empty.
        if (_fb.status != 2 && _fb.status != 3 && _fb.status != 4)
        {
            entity.FamilySubline first = DB.FamilySublineList[0];

            subline_id = first.id;

            UpdateRight(first);
        }
        else
        {
            subline_id = _fb.fb_id;

            entity.FamilySubline tData = DB.FamilySublineList.Find(_ => _.id == _fb.fb_id);

            GameObject sel_item = mygui_ext.FindChild(go, mygui.FRUBEN_ITEM + tData.id);

            scroll.GetComponent<UI.ScrollRect>().MoveToTarget(_first_sel_item, true, false);

            UpdateRight(tData);
        }
    }

    /// <summary>
    /// Binds one list row: stores the data on the item and names it by id so it can be found by
    /// name.
    /// </summary>
    void UpdateFubenList(GameObject item, entity.FamilySubline data)
    {
        mygui_ext.SetData(item, data);

        item.name = mygui.FRUBEN_ITEM + data.id;

        // Blank padding rows have id 0; their children are hidden so they show as empty space.
        if (data.id != 0)
        {
            if (data.id == _model._family.trees.fb.fb_id)
            {
                _first_sel_item = item;
            }

            mygui_ext.SetText(mygui_ext.FindChild(item, mygui.TEXT_TITLE), Lang.GetString("family_subline_des", data.star, data.fight_capacity));
        }
        else
        {
            mygui_ext.SetChildsActive(item, false);
        }
    }

    protected override void OnClick(string id)
    {
        if(id == "BtnBeginFuben")
        {
            EnterGame();
        }
    }

    protected override void OnChange(string id)
    {
        if (id == "TGListFuben")
        {
            UI.ToggleGroup tg = this.FindChild<UI.ToggleGroup>(mygui.LIST_FUBEN_LIST);
            entity.FamilySubline tData = (entity.FamilySubline)mygui_ext.GetData(tg.GetFirstSelected());

            // Scrolls the newly selected row to the centre, then refreshes the right panel.
            this.FindChild<UI.List>(mygui.LIST_FUBEN_LIST).MoveToItem(tData, true, true);

            UpdateRight(tData);
        }
    }

    protected override void OnScrollStop(string id)
    {
        if (id == "ListFuben")
        {
            GameObject go = FindChild(mygui.LIST_FUBEN_LIST);

            UI.ToggleGroup tg = go.GetComponent<UI.ToggleGroup>();

            float pos = ((UnityEngine.UI.ScrollRect)_cur_sender).content.anchoredPosition.y;

            // Finds the row under the viewport centre. For example, pos 250 with a 600-high
            // viewport and 100-high rows gives (250 + 300) / 100 = 5.5, truncated to 5.
            int idx = (int)((pos + scrollheight / 2) / listHeight);

            tg.SelectItemByIndex(idx);

            // Treats the snap as done when the centre lies within a tenth of a row of row idx. For
            // pos 200, |500 - 500| / 100 = 0, so the list is left as is. For pos 250 the offset is
            // 0.5, so the list is first moved to centre the selected row.
            bool is_same = !(Mathf.Abs(idx * listHeight - (pos + scrollheight / 2)) / listHeight > 0.1f);

            if (is_same)
            {
                entity.FamilySubline data = (entity.FamilySubline)mygui_ext.GetData(tg.GetFirstSelected());

                UpdateRight(data);
            }
            else
            {
                entity.FamilySubline data = (entity.FamilySubline)mygui_ext.GetData(tg.GetFirstSelected());
                go.GetComponent<UI.List>().MoveToItem(data, true, true);
                UpdateRight(data);
            }
        }
    }

    /// <summary>
    /// Coroutine that polls the server time until it passes noticetime, then shows the not_weekend
    /// tip once and ends.
    /// </summary>
    private IEnumerator ShowNoticeTip()
    {
        while (true)
        {
            int now = TimeUtils.GetServerTimeSec();

            if (now <= noticetime)
            {
                yield return 200;
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString("family_subline_staus_msg_not_weekend"));
                break;
            }
        }
    }

    int noticetime;
    /// <summary>
    /// Fills the right panel for a real row; null and blank rows (id 0) leave it unchanged.
    /// </summary>
    void UpdateRight(entity.FamilySubline data)
    {
        if (data == null) return;

        if (data.id == 0)
        {
            return;
        }

        GameObject obj = FindChild(mygui.PANEL_RIGHT);

        // Name and intro come from the scene of the family record _fb, not from data; only the
        // rewards below depend on the chosen row.
        entity.SceneBase scene = DB.SceneBaseMap[_fb.scene_id];
        mygui_ext.SetText(mygui_ext.FindChild(obj,mygui.TEXT_NAME), scene.title);
        mygui_ext.SetText(mygui_ext.FindChild(obj, mygui.TEXT_DESC), scene.intro);

        List<entity.EquipItem> item = new List<entity.EquipItem>();

        // Keys and values are parsed as integers, so a non-numeric entry throws FormatException.
        foreach (System.Collections.DictionaryEntry entry in data.reward)
        {
            entity.EquipItem _tmp_spirit_item = new entity.EquipItem();

            _tmp_spirit_item.equip_id = int.Parse(entry.Key.ToString());
            _tmp_spirit_item.stack_num = int.Parse(entry.Value.ToString());

            item.Add(_tmp_spirit_item);
        }

        // join_reward counts are added onto matching reward items. For example, reward {5:2} and
        // join_reward {5:3, 7:1} give item 5 x5 and item 7 x1.
        foreach (System.Collections.DictionaryEntry entry in data.join_reward)
        {
            int equip_id = int.Parse(entry.Key.ToString());
            int stack_num = int.Parse(entry.Value.ToString());

            entity.EquipItem same_item = null;

            for (int i = 0; i < item.Count; ++i)
            {
                if (item[i].equip_id == equip_id)
                {
                    same_item = item[i];
                }
            }

            if (same_item == null)
            {
                entity.EquipItem _tmp_spirit_item = new entity.EquipItem();

                _tmp_spirit_item.equip_id = equip_id;
                _tmp_spirit_item.stack_num = stack_num;

                item.Add(_tmp_spirit_item);
            }
            else
            {
                same_item.stack_num += stack_num;
            }
        }

        _item_list.UpdateItems(item, UpdateItemList);

        // The button label depends on status. For status 2 it also depends on usertype, and for
        // usertype 3 on whether the selected row differs from subline_id.
        if (_fb.status == 1)
        {
            mygui_ext.SetText(mygui_ext.FindChild(obj, "BtnBeginFuben"), Lang.GetString("family_fen_ying_not"));
        }
        else if (_fb.status == 2)
        {
            if (_model.usertype == 2)
            {
                mygui_ext.SetText(mygui_ext.FindChild(obj, "BtnBeginFuben"), Lang.GetString("family_duibaijingchengzhong"));
            }
            else if (_model.usertype == 3)
            {
                UI.ToggleGroup tg = FindChild(mygui.LIST_FUBEN_LIST).GetComponent<UI.ToggleGroup>();
                Toggle tog = tg.GetFirstSelected();

                // With no selected toggle the method returns after the rewards are shown, leaving
                // the button label unchanged.
                if (tog == null) return;

                int index =((entity.FamilySubline)mygui_ext.GetData(tog)).id;

                if (index != subline_id)
                {
                    mygui_ext.SetText(mygui_ext.FindChild(obj, "BtnBeginFuben"), Lang.GetString("copy_battle_tupo_kaishi_click_kaishi"));
                }
                else
                {
                    mygui_ext.SetText(mygui_ext.FindChild(obj, "BtnBeginFuben"), Lang.GetString("family_duibaijingchengzhong"));
                }
            }
            else
            {
                Log.LogError("家族副本成员身份数据错误 :" + _model.usertype, null);
            }
        }
        else if (_fb.status == 3 || _fb.status == 4)
        {
            mygui_ext.SetText(mygui_ext.FindChild(obj, "BtnBeginFuben"), Lang.GetString("family_duibaijingchengzhong"));
        }
        else
        {
            Log.LogError("领取奖励家族副本状态数据错误 :" + _fb.status, null);
        }
    }

    void UpdateItemList(GameObject go, entity.EquipItem data)
    {
        equip_ext.SetEquipBoxUI(go, data.equip_id, data.stack_num, 0, 2, true, false, true, -1);
    }
    /// <summary>
    /// Handles the start button. Usertype 2 sends an entry request at status 2 or 3 and otherwise
    /// gets a tip. Usertype 3 sends a choose request for the selected row at status 1. At status 2
    /// it sends a choose request if the selection differs from subline_id, or an entry request if
    /// not. It enters at status 3 and gets a tip at 4. Any other values are logged.
    /// </summary>
    void EnterGame()
    {
        if (_model.usertype == 2)
        {
            if (_fb.status == 2 || _fb.status == 3)
            {
                _model.SendC2B_FAMILY_SUBLINE_ENTRY();
            }
            else if (_fb.status == 1)
            {
                BaseMM.notice.ShowTip(Lang.GetString("family_subline_staus_msg_not_open"));
            }
            else if (_fb.status == 4)
            {
                BaseMM.notice.ShowTip(Lang.GetString("family_subline_staus_msg_not_today"));
            }
            else
            {
                Log.LogError("参与或挑战家族副本时数据错误 :" + _fb.status, null);
            }
        }
        else if (_model.usertype == 3)
        {
            if (_fb.status == 1)
            {
                ToggleGroup tg2 = FindChild(mygui.LIST_FUBEN_LIST).GetComponent<UI.ToggleGroup>();
                Toggle tog2 = tg2.GetFirstSelected();

                int sub_id = ((entity.FamilySubline)mygui_ext.GetData(tog2)).id;

                _model.SendC2B_FAMILY_SUBLINE_CHOOSE(sub_id);
            }
            else if (_fb.status == 2)
            {
                ToggleGroup tg = FindChild(mygui.LIST_FUBEN_LIST).GetComponent<UI.ToggleGroup>();
                Toggle tog = tg.GetFirstSelected();

                int index = ((entity.FamilySubline)mygui_ext.GetData(tog)).id;

                if(index != subline_id)
                {
                    _model.SendC2B_FAMILY_SUBLINE_CHOOSE(index);
                    BaseMM.notice.ShowTip(Lang.GetString("family_subline_staus_msg_choose"));
                }
                else
                {
                    _model.SendC2B_FAMILY_SUBLINE_ENTRY();
                }
            }
            else if(_fb.status == 3)
            {
                _model.SendC2B_FAMILY_SUBLINE_ENTRY();
            }
            else if(_fb.status == 4)
            {
                BaseMM.notice.ShowTip(Lang.GetString("family_subline_staus_msg_not_today"));
            }
            else
            {
                Log.LogError("参与或挑战家族副本时数据错误 :" + _fb.status, null);
            }
        }
        else
        {
            Log.LogError("家族成员身份数据错误", null);
        }
    }

    /// <summary>
    /// Creates a new panel instance, shows it and returns it to the caller.
    /// </summary>
    public static JiaZuFubenListPanel ShowPanel()
    {
        JiaZuFubenListPanel p = new JiaZuFubenListPanel();
        p.Show();

        return p;
    }
}
