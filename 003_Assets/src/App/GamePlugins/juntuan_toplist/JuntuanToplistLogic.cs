/*
 * Shows a gang battle ranking panel that switches between a local top list and a PK top list, both
 * held in the shared gang battle model. On show, it asks the model to refresh both lists and
 * subscribes UpdateUI to the model's update event, then removes that handler on hide. UpdateUI
 * rebuilds the header, the score text and the gang list for whichever mode _show_pk selects, then
 * selects the first gang. Selecting a gang, whether by that automatic selection or through
 * OnChange, fills up to six member slots. The toggle button flips the mode, refreshes only that
 * mode's list and redraws.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class JuntuanToplistLogic : mygui2.UILogic
{
    /// <summary>
    /// Chooses which list is displayed. It is forced to false whenever the PK list is missing or
    /// empty, so the panel falls back to the local list.
    /// </summary>
    bool _show_pk;
    GangBattleNewModel _model;
    List _item_list;
    GameObject _button;
    ToggleGroup _toggle;
    GameObject _bg;
    GameObject _extra_title;
    GameObject _reward_preview;
    /// <summary>
    /// Six member slots found in OnInit. OnGangSelect fills them by position, so no more than six
    /// members are ever shown.
    /// </summary>
    List<GameObject> _member_list = new List<GameObject>();
    GameObject _view_more;

    protected override void OnInit()
    {
        _item_list = FindChild<List>(RawIcon.btn_list,false,true);
        _button = FindChild(Swf.button,false,true);
        _toggle = FindChild<ToggleGroup>(RawIcon.btn_list,false,true);
        _bg = FindChild(RawIcon.bg,false,true);
        _model = PluginMM.gangbattlenew.model;
        _view_more = FindChild(RawIcon.viewmore,false,true);   //查看自己家族排行榜
        _extra_title = FindChild(RawIcon.extra_title,false,true);
        _reward_preview = FindChild(RawIcon.reward,false,true); //奖励预览

        // Clearing first keeps exactly six entries if OnInit runs again.
        _member_list.Clear();
        for (int i=1; i<=6; i++)
        {
            _member_list.Add(FindChild(string.Format("members/{0}",i),false,true));
        }
    }

    protected override void OnShow()
    {
        _model.RefreshLocalTopList();
        _model.RefreshPKTopList();
        bool has_pk = _model.PKTopList != null && _model.PKTopList.toplist != null && _model.PKTopList.toplist.Count != 0;
        // The mode is only switched off when no PK data exists; otherwise the mode from the last
        // showing is kept.
        if (!has_pk)
        {
            _show_pk = false;
        }

        // The handler is added here and removed in OnHide. The direct call draws with whatever
        // data the model already holds.
        _model.EventTopLostUpdate += UpdateUI;
        UpdateUI();
    }

    protected override void OnHide()
    {
        _model.EventTopLostUpdate -= UpdateUI;
    }

    
    void UpdateUI()
    {
        // Skips the redraw while the panel is not visible.
        if (!Visible)
        {
            return;
        }
        // The toggle button appears only when PK data exists; without it the mode is forced back
        // to local.
        bool b = _model.PKTopList != null && _model.PKTopList.toplist != null && _model.PKTopList.toplist.Count != 0;
        if (b)
        {
            SetActive(Swf.button,true);
        }
        else
        {
            _show_pk = false;
            SetActive(Swf.button,false);
        }
        if (_show_pk)
        {
            _reward_preview.SetActive(false);
            _view_more.SetActive(true);
            _extra_title.SetActive(false);
            mygui_ext.SetRawImage(_bg,RawIcon.topbar);
            mygui_ext.SetText(_button,RawIcon.bg_btn,Lang.GetString(Lang.LANG_363));
            mygui_ext.SetSprite(_button,RawIcon.btn_up);
            // Both branches test the local list, so either view hides its content when the local
            // list is empty. The season title below also reads from the local list in both modes.
            b = _model.LocalTopList != null && _model.LocalTopList.toplist != null && _model.LocalTopList.toplist.Count != 0;
        }
        else
        {
            _reward_preview.SetActive(true);
            _view_more.SetActive(false);
            _extra_title.SetActive(true);
            mygui_ext.SetRawImage(_bg,RawIcon.top_bg);
            mygui_ext.SetText(_button,RawIcon.bg_btn,Lang.GetString(Lang.LANG_192));
            mygui_ext.SetSprite(_button,RawIcon.btn_down);
            b = _model.LocalTopList != null && _model.LocalTopList.toplist != null && _model.LocalTopList.toplist.Count != 0;
        }
        // With no local data, toggle_2 is shown and bg_topbar hidden, and the gang list and member
        // slots keep what they last showed.
        if (!b)
        {
            SetActive(RawIcon.toggle_2,true);
            SetActive(RawIcon.bg_topbar,false);
            return;
        }
        SetText(RawIcon.sport_title,Lang.GetString(Lang.LANG_364,_model.LocalTopList.saiji_year,_model.LocalTopList.saiji_num));
        SetActive(RawIcon.toggle_2,false);
        SetActive(RawIcon.bg_topbar,true);
        int score;
        int rank;
        List<PackGangBattleNew.toplist_gang> list;
        if (!_show_pk)
        {
            score = _model.LocalTopList.score;
            rank = _model.LocalTopList.local_rank;
            list = _model.LocalTopList.toplist;
        }
        else
        {
            score = _model.PKTopList.score;
            rank = _model.PKTopList.pk_rank;
            list = _model.PKTopList.toplist;
        }
        // A rank of -1 selects the score-only text; for example, score 500 with rank -1 formats
        // LANG_269 with 500.
        if (rank != -1)
        {
            SetText(RawIcon.text_outside,Lang.GetString(Lang.LANG_943,score,rank));
        }
        else
        {
            SetText(RawIcon.text_outside,Lang.GetString(Lang.LANG_269,score));
        }
        // Local mode shows at most the first three gangs, while PK mode shows the whole list.
        if (!_show_pk && list.Count > 3)
        {
            list = list.GetRange(0,3);
        }
        _item_list.UpdateItems<PackGangBattleNew.toplist_gang>(list,OnInitItem,0);
        // Both lists are non-empty at this point, so index 0 exists.
        _toggle.SelectItemByIndex(0);
        OnGangSelect(0);
    }

    void OnGangSelect(int index)
    {
        List<PackGangBattleNew.toplist_gang> list;

        // Reads the full list; in local mode the toggle indices stay within the three shown items,
        // so they match the same entries.
        if (!_show_pk)
        {
            list = _model.LocalTopList.toplist;
        }
        else
        {
            list = _model.PKTopList.toplist;
        }
        // Hides every slot first, so slots left over from a gang with more members do not stay
        // visible.
        foreach(GameObject obj in _member_list)
        {
            mygui_ext.SetActive(obj,RawIcon.cup,false,true);
            mygui_ext.SetActive(obj,RawIcon.bg_info,false,true);
        }
        List<PackGangBattleNew.toplist_gang_member> member_list = list[index].members;
        if (member_list == null || member_list.Count <= 0)
        {
            return;
        }
        // Sorts the model's member list in place by ascending order_by; for example, members with
        // order_by 3, 1, 2 fill slots 1 to 3 as 1, 2, 3.
        member_list.Sort((a,b) => {
            return a.order_by - b.order_by;
        });

        for (int i=0; i<6 && i<member_list.Count; i++)
        {
            PackGangBattleNew.toplist_gang_member member = member_list[i];
            GameObject obj = _member_list[i];

            mygui_ext.SetActive(obj,RawIcon.cup,true,true);
            mygui_ext.SetActive(obj,RawIcon.bg_info,true,true);

            GameObject go_image = mygui_ext.FindChild(obj,RawIcon.cup,false,true);
            // A missing head id is passed as 0 to the head path lookup.
            int? image_id = member.head_id;
            mygui_ext.SetRawImage(go_image,PluginMM.role.model.GetHeadPath(image_id.HasValue ? image_id.Value : 0,member.prof,member.gender));
            mygui_ext.SetText(obj,RawIcon.gang_name,member.nick);
        }
    }

    void OnInitItem(GameObject item,PackGangBattleNew.toplist_gang info)
    {
        mygui_ext.SetText(item,RawIcon.bg_info,info.gang_title);
        mygui_ext.SetText(item,RawIcon.textid,Lang.GetString(Lang.LANG_194,info.score));
        GameObject go_rank = mygui_ext.FindChild(item,RawIcon.rank,false,true);
        // Ranks 1 to 3 show only a sprite and hide the number label. Any other rank writes its
        // number into the label over rank_bg, so rank 5 shows "5".
        if (info.rank < 4)
        {
            mygui_ext.SetActive(item,RawIcon.Label8,false,true);
        }
        if (info.rank == 1)
        {
            mygui_ext.SetSprite(go_rank,RawIcon.bg_role);
        }
        else if (info.rank == 2)
        {
            mygui_ext.SetSprite(go_rank,RawIcon.yz_dir_bounder);
        }
        else if (info.rank == 3)
        {
            mygui_ext.SetSprite(go_rank,RawIcon.bg_CHANGESETTINGPANEL_3);
        }
        else
        {
            mygui_ext.SetText(item,RawIcon.Label8,info.rank.ToString());
            mygui_ext.SetSprite(go_rank,RawIcon.rank_bg);

            mygui_ext.SetActive(item,RawIcon.Label8,true,true);
        }

    }

    protected override void OnClick(string id)
    {
        if (id == Swf.button)
        {
            // Flipping the mode refreshes only the list for the new mode, then redraws immediately
            // from the data the model currently holds.
            _show_pk = !_show_pk;
            if (_show_pk)
            {
                _model.RefreshPKTopList();
            }
            else
            {
                _model.RefreshLocalTopList();
            }
            UpdateUI();

        }
        else if (id == RawIcon.reward)
        {
            PluginMM.gangbattlenew.ShowBattleNewRewardPanel(GangBattleNewRewardPanel.TAB_REWARD_NOW);
        }
        else if (id == RawIcon.viewmore)    //查看更多
        {
            // Each click creates and shows a new detail panel instance.
            JuntuanToplistDetailPanel new_panel = new JuntuanToplistDetailPanel();
            new_panel.Show();
        }
    }

    protected override void OnChange(string id)
    {
        if (id == RawIcon.btn_list )
        {
            // Redraws the member slots for the gang whose toggle is now selected.
            int selecte_index = _toggle.GetSelectedItemIndex();
            OnGangSelect(selecte_index);
        }
    }
}
