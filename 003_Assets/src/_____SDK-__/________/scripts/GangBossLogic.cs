/*
 * Drives a gang boss panel. It shows the boss's name, health, level and damage ranking, a 3D model
 * of the boss, and a countdown. Each time the panel is shown it subscribes UpdateUI to the model's
 * main-data event, asks the server for fresh data, and draws whatever is already cached. UpdateUI
 * fills the widgets, starts the countdown task if it is not already running, and loads the boss
 * model into the preview room created in OnInit. OnHide removes the subscription that OnShow adds,
 * so repeated shows do not stack handlers.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using mygui2;
using entity;

public class GangBossLogic : UILogic
{
    private GangBossModel _model;
    private GuiAppearRoom _room;
    private RawImage _room_img;
    private GameObject _touch_area;
    
    public GangBossLogic()
        :base()
    {
    }
    
    /// <summary>
    /// Creates the preview room and binds it to the panel's RawImage and touch area, so the boss
    /// model from UpdateRoom is rendered into this widget.
    /// </summary>
    protected override void OnInit()
	{
        _model = PluginMM.gangboss.model;

        _room = CustomRoom.CreateRoom<GuiAppearRoom>("gui_normal1");

        _room_img = base.FindChild<RawImage>("RawImage/Image");
        _touch_area = base.FindChild("RawImage/Image/touch_area");

        _room.SetImage(_room_img);
        _room.SetCameraAdjust(0.3f, 0.4f, 6f);
        _room.SetTouchArea(_touch_area);

        _room.ViewType = AppearViewType.All;
        _room.RotateY = 0.0f;
    }

    protected override void OnTerm()
    {
        base.OnTerm();
        // The room exists only after OnInit; after it is destroyed, the field is cleared so later
        // checks skip it.
        if(_room)
        {
            _room.Destroy();
            _room = null;
        }
    }
    
    protected override void OnShow()
    {
        // Subscribing before sending the request ensures the reply is handled, and the direct call
        // below draws any cached data at once.
        _model.OnRecvGangBossMain += UpdateUI;
        _model.SendC2B_GANG_BOSS_MAIN();
        UpdateUI();
    }

    private void UpdateUI()
    {
        GameObject go = null;
        GameObject item = null;

        // Returns early until the first server reply has filled the boss data, so nothing below
        // has to handle a missing record.
        if (_model._boss_main == null) { return; }

        go = base.FindChild("panel/content");

        entity.MonsterBase monster_base = DB.MonsterBaseMap[(int)_model._boss_main.boss_id];
        mygui_ext.SetText(mygui_ext.FindChild(go, "boss/touch/name"), monster_base.nick);

        // The slider takes a fraction, so a hp_percent of 45.5 becomes 0.455, while the label
        // shows "45.50%".
        mygui_ext.FindChild<ClipSlider>(go, "item/mode02/content/progress02", false, true).SetValues(0, _model._boss_main.hp_percent / 100.0f);

        item = mygui_ext.FindChild(go, "item/mode02/content/progress02/progress_num");
        mygui_ext.SetText(item, _model._boss_main.hp_percent.ToString("N2") + "%");

        item = mygui_ext.FindChild(go, "item/mode02/content/txt_1");
        mygui_ext.SetText(item, "等级" + _model._boss_main.level);

        // An empty ranking hides the list and its button and shows the placeholder item instead.
        bool has_data = _model._boss_main.data.Count > 0;
        GameObject mode = base.FindChild("panel/content/mode");
        mygui_ext.FindChild(mode, "subm", false, true).SetActive(has_data);
        mygui_ext.FindChild(mode, "list", false, true).SetActive(has_data);
        mygui_ext.FindChild(mode, "item", false, true).SetActive(!has_data);

        if (has_data)
        {
            var itemr1 = mygui_ext.FindChild<UnityEngine.UI.List>(mode, "list", false, true);

			itemr1.UpdateItems<PackGangBoss.GangBossToplist>(_model._boss_main.data, UpdateTopList);
        }

        // Only one countdown runs at a time, and it keeps the times it started with, so later
        // updates do not reset it.
        if (IsTaskRuning("gangboss_time") == false)
        {
            base.StartTask("gangboss_time", _UpdateTime(_model._boss_main.finish_time.GetValueOrDefault(), _model._boss_main.next_open_time.GetValueOrDefault()));
        }

        UpdateRoom(); //更新角色模型
    }

    private void UpdateRoom()
    {
        MonsterAppearData appear_data;
        entity.MonsterBase monster_base = null;

        appear_data = new MonsterAppearData();
        appear_data.SetBaseId((int)_model._boss_main.boss_id);

        // 显示模型
        monster_base = DB.MonsterBaseMap[(int)_model._boss_main.boss_id];

        appear_data.res_id = monster_base.res_id;

        _room.SetAppearData(appear_data);
    }
	
	private void UpdateTopList(GameObject item, PackGangBoss.GangBossToplist data)
    {
		mygui_ext.SetText(mygui_ext.FindChild(item, "name"), data.nick);
        // The damage is divided by 10000 and shown with the 万 unit.
        mygui_ext.SetText(mygui_ext.FindChild(item, "value"), (data.harm / 10000) + "万");
    }

    /// <summary>
    /// Counts down to the end time, then to the next opening. Once both have passed, it clears the
    /// text, asks the server again and stops, which lets the next reply start a new countdown.
    /// Missing times become 0 and count as already passed.
    /// </summary>
    private IEnumerator _UpdateTime(int end_time, int next_open_time)
    {
        GameObject go = FindChild("panel/touch/timetxt/time");

        while (true)
        {
            int now = TimeUtils.GetServerTimeSec();
            bool is_final = end_time <= now;

            if (is_final == false)
            {
                string cur_str;

                cur_str = TimeUtils.Format_Time_By_Seconds(end_time - now, true);

                mygui_ext.SetText(go, Lang.GetString("GANGBOSS_WILL_END", cur_str));
                // Hands 500 to the task runner between refreshes of the countdown text.
                yield return 500;
                continue;
            }

            bool is_first = next_open_time <= now;

            if (is_first == false)
            {
                string cur_str;

                cur_str = TimeUtils.Format_Time_By_Seconds(next_open_time - now, true);
                mygui_ext.SetText(go, Lang.GetString("GANGBOSS_WILL_OPEN", cur_str));
                yield return 500;
                continue;
            }

            mygui_ext.SetText(go, "");
            _model.SendC2B_GANG_BOSS_MAIN();
            yield return null;
            yield break;
        }
    }
    
    protected override void OnHide()
    {
        _model.OnRecvGangBossMain -= UpdateUI;
    }
    
    protected override void OnClick(string id)
	{
        switch (id)
        {
            case "award":
                GangBossRewardPanel.ShowPanel();
                break;
            case "subm":
                GangBossToplistPanel.ShowPanel();
                break;
            case "btnboss":
                _model.SendC2B_GANG_BOSS_ENTRY();
                break;
            default:
                return;
        }
	}
}
