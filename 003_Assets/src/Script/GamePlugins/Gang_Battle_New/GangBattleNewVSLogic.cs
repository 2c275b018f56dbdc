/*
 * Shows a ranked list of gang battle matchups, taken from one of two list sources on the
 * controller's model, where each row names up to three gangs. The is_benfu flag picks the source
 * everywhere: false uses the PK list and its request, true uses the game list and its request.
 * Showing the view sends a request and draws the cached data at once. The model's two update
 * events are hooked between init and term so later replies redraw the view. Each rebuild puts the
 * matchups containing the player's gang first, then the rest, then a trailing more-pages row when
 * the server reports further pages.
 */
using System.Collections.Generic;


public class GangBattleNewVSLogic : mygui2.UILogic
{
    // control
    private GangBattleNewControl _battle_new_ctrl;

    /// <summary>
    /// Read on every show, click and redraw, so changing it takes effect on the next one of those.
    /// </summary>
    public bool is_benfu = false;

	protected override void OnInit()
	{
		// Both events go to the same handler, which redraws only the list selected by is_benfu.
		_battle_new_ctrl.model.OnBattleGameVSListUpdate += UpdateUI;
		_battle_new_ctrl.model.OnBattlePKVSListUpdate += UpdateUI;
	}

	protected override void OnTerm()
	{
		// Removes exactly the handlers added in OnInit, so a terminated view no longer redraws on
		// model updates.
		_battle_new_ctrl.model.OnBattleGameVSListUpdate -= UpdateUI;
		_battle_new_ctrl.model.OnBattlePKVSListUpdate -= UpdateUI;
	}

	protected override void OnShow()
	{

        if (is_benfu == false)
        {
            // The request reply arrives later through the update events; the UpdateUI below draws
            // whatever the model already holds.
            _battle_new_ctrl.model.SendGetPKVSInfo();
        }
        else
        {
            _battle_new_ctrl.model.SendGetGameVSInfo();
        }
        UpdateUI();
	}

	protected override void OnClick(string id)
	{
        // This id is the child that SetVSItemData turns on only in the trailing more-pages row, so
        // clicking that row sends the current source's request again, with true passed.
        if (id == "Now_No_Gang_Tips")
        {
            if (is_benfu == false)
            {
                _battle_new_ctrl.model.SendGetPKVSInfo(true);
            }
            else
            {
                _battle_new_ctrl.model.SendGetGameVSInfo(true);
            }
        }
    }

    private void UpdateUI()
    {
        // Updates that arrive while hidden are dropped; OnShow redraws when the view appears
        // again.
        if (Visible == true)
        {
            if (is_benfu == false)
            {
                UpdateBenfuPKVSList();
            }
            else
            {
                UpdateBenfuGameVSList();
            }   
        }

    }

    private void UpdateBenfuGameVSList()
    {
        var _battle_vs_info = _battle_new_ctrl.model.battle_game_vslist_info;

        // Each Key is the 1-based number shown in the row, given out in list order by
        // ++item_index.
        List<KeyValuePair<int, PackGangBattleNew.gang_battle_vs>> source_list = new List<KeyValuePair<int, PackGangBattleNew.gang_battle_vs>>();

        // While this is true the list is left empty and only the Text_No_Gen_Time_Tips label is
        // shown.
        bool ipg = _battle_new_ctrl.model.IsInPiPeing();

        //填充列表
        if (ipg == false && _battle_vs_info != null && _battle_vs_info.vs_list != null)
        {
            int item_index = 0;

            PackGangBattleNew.gang_info_2_vslist my_gang = null;

            var my_area_id = PluginMM.role.model.role.area_id;
            var my_gang_id = PluginMM.role.model.role.gang_id;

            foreach (var it in _battle_vs_info.vs_list)
            {
                PackGangBattleNew.gang_info_2_vslist info1 = it.gang_info_1;
                PackGangBattleNew.gang_info_2_vslist info2 = it.gang_info_2;
                PackGangBattleNew.gang_info_2_vslist info3 = it.gang_info_3;

                // A gang counts as the player's only when both area_id and gang_id match, and it
                // may sit in any of the three slots.
                bool is_my_gang = (info1 != null && info1.area_id == my_area_id && info1.gang_id == my_gang_id)
                    || (info2 != null && info2.area_id == my_area_id && info2.gang_id == my_gang_id)
                    || (info3 != null && info3.area_id == my_area_id && info3.gang_id == my_gang_id);

                if (is_my_gang)
                {
                    var kv_info = new KeyValuePair<int, PackGangBattleNew.gang_battle_vs>(++item_index, it);
                    source_list.Add(kv_info);
                    // Keeps slot 1 of the matched matchup so the second pass can skip that matchup
                    // by comparing slot references.
                    my_gang = info1;
                }
            }

            // Second pass appends the remaining matchups in server order. Example: with the list
            // A, B, C and the player's gang in B, rows become B=1, A=2, C=3.
            foreach (var it in _battle_vs_info.vs_list)
            {
                if (it.gang_info_1 != my_gang)
                {
                    var kv_info = new KeyValuePair<int, PackGangBattleNew.gang_battle_vs>(++item_index, it);
                    source_list.Add(kv_info);
                }
            }

            // When more pages exist, a placeholder matchup whose status is -99999 goes last;
            // SetVSItemData draws it as the more-pages row.
            if (_battle_vs_info.totle_page > _battle_vs_info.page)
            {
                PackGangBattleNew.gang_battle_vs gonone_vs_info = new PackGangBattleNew.gang_battle_vs();
                gonone_vs_info.status = -99999;

                var temp_kv_info = new KeyValuePair<int, PackGangBattleNew.gang_battle_vs>(++item_index, gonone_vs_info);
                source_list.Add(temp_kv_info);
            }
        }

        var _the_list = this.FindChild<UnityEngine.UI.List>("Rank_List");
        _the_list.UpdateItems(source_list, SetVSItemData);

        this.FindChild("Text_No_Gen_Time_Tips").SetActive(ipg);
    }

    private void UpdateBenfuPKVSList()
    {
        var _battle_vs_info = _battle_new_ctrl.model.battle_pk_vslist_info;

        List<KeyValuePair<int, PackGangBattleNew.gang_battle_vs>> source_list = new List<KeyValuePair<int, PackGangBattleNew.gang_battle_vs>>();

        bool ipg = _battle_new_ctrl.model.IsInPiPeing();

        //填充列表
        if (ipg == false && _battle_vs_info != null && _battle_vs_info.vs_list != null)
        {
            int item_index = 0;

            // Unlike the game list, this version remembers the whole matchup and skips it by
            // reference in the second pass.
            PackGangBattleNew.gang_battle_vs my_vs = null;

            var my_area_id = PluginMM.role.model.role.area_id;
            var my_gang_id = PluginMM.role.model.role.gang_id;

            foreach (var it in _battle_vs_info.vs_list)
            {
                PackGangBattleNew.gang_info_2_vslist info1 = it.gang_info_1;
                PackGangBattleNew.gang_info_2_vslist info2 = it.gang_info_2;
                PackGangBattleNew.gang_info_2_vslist info3 = it.gang_info_3;

                bool is_my_gang = (info1 != null && info1.area_id == my_area_id && info1.gang_id == my_gang_id)
                    || (info2 != null && info2.area_id == my_area_id && info2.gang_id == my_gang_id)
                    || (info3 != null && info3.area_id == my_area_id && info3.gang_id == my_gang_id);

                if (is_my_gang)
                {
                    var kv_info = new KeyValuePair<int, PackGangBattleNew.gang_battle_vs>(++item_index, it);
                    source_list.Add(kv_info);
                    my_vs = it;
                }
            }

            foreach (var it in _battle_vs_info.vs_list)
            {
                if (it != my_vs)
                {
                    var kv_info = new KeyValuePair<int, PackGangBattleNew.gang_battle_vs>(++item_index, it);
                    source_list.Add(kv_info);
                }
            }

            if (_battle_vs_info.totle_page > _battle_vs_info.page)
            {
                PackGangBattleNew.gang_battle_vs gonone_vs_info = new PackGangBattleNew.gang_battle_vs();
                gonone_vs_info.status = -99999;

                var temp_kv_info = new KeyValuePair<int, PackGangBattleNew.gang_battle_vs>(++item_index, gonone_vs_info);
                source_list.Add(temp_kv_info);
            }
        }

        var _the_list = this.FindChild<UnityEngine.UI.List>("Rank_List");
        _the_list.UpdateItems(source_list, SetVSItemData);

        this.FindChild("Text_No_Gen_Time_Tips").SetActive(ipg);
    }

    /// <summary>
    /// Row binder called by the list for each entry; the status value -99999 tells the placeholder
    /// row apart from a real matchup.
    /// </summary>
    void SetVSItemData(UnityEngine.GameObject go_item, KeyValuePair<int, PackGangBattleNew.gang_battle_vs> kv_item_data)
    {
        var item_data = kv_item_data.Value;

        if (item_data.status == -99999)
        {
            // Hides every child of the row and then shows just the tip, so a reused row shows
            // nothing else.
            go_item.SetChildsActive(false);
            go_item.FindChild("Now_No_Gang_Tips").SetActive(true);
        }
        else
        {
            // Turns all children back on first, since a reused row may have been a placeholder
            // before.
            go_item.SetChildsActive(true);
            go_item.FindChild("Now_No_Gang_Tips").SetActive(false);


            go_item.FindChild("Item_Idx_Field/Text_Itme_Idx").SetText(kv_item_data.Key.ToString());

            var group1_obj = go_item.FindChild("Item_Camp_1");
            var group2_obj = go_item.FindChild("Item_Camp_2");
            var group3_obj = go_item.FindChild("Item_Camp_3");

            //设置战队1
            {
                // Slot 1 is read with no null check; slots 2 and 3 fall back to the ZANWU text
                // when empty.
                group1_obj.SetText(item_data.gang_info_1.gang_title);

                // The Is_My_Gang marker is turned on when the gang's rank equals 1.
                group1_obj.FindChild("Is_My_Gang").SetActive(item_data.gang_info_1.rank == 1 && item_data.gang_info_1.rank != null);
            }

            //设置战队2
            {
                var gang2 = item_data.gang_info_2;
                if (gang2 == null)
                {
                    group2_obj.SetText(Lang.GetString("ZANWU"));
                    group2_obj.FindChild("Is_My_Gang").SetActive(false);
                }
                else
                {
                    group2_obj.SetText(gang2.gang_title);
                    group2_obj.FindChild("Is_My_Gang").SetActive(gang2.rank == 1 && gang2.rank != null);
                }
            }

            //设置战队3
            {
                PackGangBattleNew.gang_info_2_vslist gang3 = item_data.gang_info_3;
                if (gang3 == null)
                {
                    group3_obj.SetText(Lang.GetString("ZANWU"));
                    group3_obj.FindChild("Is_My_Gang").SetActive(false);
                }
                else
                {
                    group3_obj.SetText(gang3.gang_title);
                    group3_obj.FindChild("Is_My_Gang").SetActive(gang3.rank == 1 && gang3.rank != null);
                }
            }
        }
    }

    /// <summary>
    /// Switches the whole view between all of its children and the tip child alone; the two states
    /// exclude each other.
    /// </summary>
    void ShowNoGenVSListUI(bool is_show_no_gen_tips)
    {
        this.gameObject.SetChildsActive(!is_show_no_gen_tips);
        this.FindChild("Now_No_Gang_Tips").SetActive(is_show_no_gen_tips);
    }
}
