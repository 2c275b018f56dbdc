/*
 * Runs a card-flip reward screen: one or two groups of four face-down cards, where the player
 * picks one card per group and the picked card reveals the stage reward while the other three
 * reveal randomly fetched rewards. OnShow builds the face-down cards through InitPaisUI. A card
 * click goes from OnClick to OnClickReward, which records the pick in _group2clicked_pos, rebuilds
 * that group's data and starts the PlayFanPai coroutine. Groups are told apart by the ids 4 and 5
 * stored as data on their list objects. Once every shown group has been flipped, the title
 * appears, the panel itself becomes a button and the card buttons are disabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using mygui2;
using UnityEngine;
using Object = UnityEngine.Object;
using entity;
using UnityEngine.UI;

public class TollgateFanPaiPanel : MyPanel2 {

    /// <summary>
    /// 翻牌服务接口
    /// </summary>
    private TollgateControl _tollgate_ctrl;
    /// <summary>
    /// 获选择的组Id和点击位置(1、2、3、4)
    /// </summary>
    private Dictionary<int,int> _group2clicked_pos;


    // Use this for initialization
    protected override void OnInit () {
    }
    
    protected override void OnShow()
    {
        // The title stays hidden while cards are being picked; PlayFanPai turns it on when
        // flipping ends.
        GameObject go_tips = this.FindChild("Texture (title)", false, true);
        go_tips.SetActive(false);
        InitPaisUI();

        // The panel-level button stays off during picking; PlayFanPai enables it, or adds one,
        // after the last flip.
        Button btn = this.gameObject.GetComponent<Button>();
        if (btn != null)
            btn.enabled = false;
        // PlayFanPai switches this to RaycastType.Rect once flipping is over.
        this.gameObject.GetComponent<UnityEngine.UI.Image>().raycastType = RaycastType.Graphic;
        // Recreated on every show, so a reshown panel accepts a fresh pick in each group.
        _group2clicked_pos = new Dictionary<int, int>();
    }

    protected override void OnHide()
    {
      
    }

    /// <summary>
    /// 按返回键，返回游戏
    /// </summary>
    /// <returns></returns>
    public override bool OnPressBack()
    {
        return true;
    }

    /// <summary>
    /// 点击翻牌
    /// </summary>
    /// <param name="id"></param>
    protected override void OnClick(string id)
    {
        // In a scene whose sort id is 1, any click only hides the panel, with no flip and no stage
        // finish.
        if (PluginMM.scene.model.scene_base.scene_sort_id == 1)
        {
            Hide();
            return;
        }
        //点击翻牌
        bool ret = (id.IndexOf("Btn_reward") == 0);
        if (ret)
        {
            OnClickReward(id);
            return;
        }
        switch (id)
        {
            case "Btn_collect":
                // 领取奖励
                PluginMM.scene.ShowLeaveBehaviour(null, null);
                break;
            // Both fly buttons finish the stage the same way, passing true.
            case "Btn_fly_main":
            case "Btn_fly_next":
                _tollgate_ctrl.DoTollgateFinished(true);
                break;
        }
    }

    /// <summary>
    /// 设置马牌显示信息
    /// </summary>
    /// <param name="go_item"></param>
    /// <param name="equip_item"></param>
    private void SetPaiItemData(GameObject go_item, EquipItem equip_item)
    {
        // Stores the EquipItem on the card so OnClickReward and SetEquipItemData can read it back
        // later.
        mygui_ext.SetData(go_item, equip_item);
        // All children are hidden first; then only the back (Selected) is turned on, and the face
        // (CardFirstAngle) stays hidden.
        mygui_ext.SetChildsActive(go_item, false);
        go_item.GetComponent<Button>().enabled = true;

        GameObject go_selected = mygui_ext.FindChild(go_item, "Equip/Selected", false, true);
        GameObject go_card = mygui_ext.FindChild(go_item, "Equip/CardFirstAngle", false, true);
        go_selected.SetActive(true);
        go_card.SetActive(false);

        // The y rotations go back to 0 because an earlier flip leaves the back at 90 and the face
        // at 360.
        Transform card_transform = go_card.GetComponent<Transform>();
        var card_angles = card_transform.localEulerAngles;
        card_angles.y = 0;
        card_transform.localEulerAngles = card_angles;

        Transform selected_transform = go_selected.GetComponent<Transform>();
        var selected_angles = selected_transform.localEulerAngles;
        selected_angles.y = 0;
        selected_transform.localEulerAngles = selected_angles;
    }

    /// <summary>
    /// 添加具体信息
    /// </summary>
    private void InitPaisUI()
    {
        PackTollgate.Tollgate tollgate_info = _tollgate_ctrl.model.CurTollgateInfo;
        GameObject go_group1_list = FindChild("Group_1list", false, true);
        GameObject go_group2_list = FindChild("Group_2list", false, true);

        //第一组必定出现
        List<EquipItem> init_pai_tip_list1 = new List<EquipItem>();
        // These placeholders carry only the position 1 to 4 in ch_equip_id; reward ids are filled
        // in when a card is clicked.
        for (int i = 1; i <= 4; i++)
        {
            EquipItem equip_item;
            equip_item = new EquipItem() {ch_equip_id = i};
            init_pai_tip_list1.Add(equip_item);
        }
        // Group id 4 on the list object; OnClickReward reads it from a clicked card's parent to
        // know the group.
        mygui_ext.SetData(go_group1_list, (object)4);
        go_group1_list.GetComponent<UnityEngine.UI.List>().UpdateItems(init_pai_tip_list1, (UnityEngine.GameObject go_item, EquipItem item)=>{ 
            SetPaiItemData(go_item,item);
        });

        //第二组
        go_group2_list.SetActive(tollgate_info.g2_rand_reward_eid != null);
        if (tollgate_info.g2_rand_reward_eid == null)
            return;

        List<EquipItem> init_pai_tip_list2 = new List<EquipItem>();
        for (int i = 1; i <= 4; i++)
        {
            EquipItem equip_item;
            equip_item = new EquipItem() {ch_equip_id = i};
            init_pai_tip_list2.Add(equip_item);
        }
        // Group id 5 marks the second list.
        mygui_ext.SetData(go_group2_list, (object)5);
        go_group2_list.GetComponent<UnityEngine.UI.List>().UpdateItems(init_pai_tip_list2, (UnityEngine.GameObject go_item, EquipItem item) =>
        {
            SetPaiItemData(go_item, item);
        });
    }

    /// <summary>
    /// 更新翻牌状态
    /// </summary>
    /// <param name="go_pai_list"></param>
    /// <param name="group_id"></param>
    /// <param name="clicked_pos"></param>
    private void UpdateFanPaiClieckedUI(GameObject go_pai_list,int group_id, int clicked_pos)
    {
        PackTollgate.Tollgate tollgate_info = _tollgate_ctrl.model.CurTollgateInfo;
        int equip_id = 0;
        int equip_num = 0;

        List<EquipItem> equip_items;//物品列表

        // A group id other than 4 or 5 leaves both id and count at 0.
        if (group_id == 4)
        {
            equip_id = (int)tollgate_info.g1_rand_reward_eid;
            equip_num = (int)tollgate_info.g1_rand_reward_num;
        }
        else if (group_id == 5)//第二组翻牌
        {
            equip_id = (int)tollgate_info.g2_rand_reward_eid;
            equip_num = (int)tollgate_info.g2_rand_reward_num;
        }

        // income_rate scales the count. At 0 or below, the reward becomes a fixed item id with
        // count 0. Between 0 and 1, the count is rounded up, e.g. 5 × 0.3 = 1.5 gives 2. At 1 or
        // more, it is unchanged.
        if (PluginMM.timer.model.income_rate <= 0)
        {
            equip_num = 0;
            equip_id = 21010858;
        }
        else if (PluginMM.timer.model.income_rate < 1)
        {
            equip_num = (int)Math.Ceiling(equip_num * PluginMM.timer.model.income_rate);
        }

        equip_items = GenFanPaiDataOneGroup(group_id, clicked_pos, equip_id, equip_num);

        // The group id is set on the list again so the parent-data lookup in OnClickReward still
        // finds it.
        mygui_ext.SetData(go_pai_list, (object)group_id);
        // Rebuilding runs SetPaiItemData on every card, so all four are back-facing and unrotated
        // before PlayFanPai starts.
        go_pai_list.GetComponent<UnityEngine.UI.List>().UpdateItems(equip_items, (UnityEngine.GameObject go_item, EquipItem item) =>
        {
            SetPaiItemData(go_item, item);
        } );
    }

    /// <summary>
    /// 产生物品翻牌数据
    /// </summary>
    /// <param name="group_id"></param>
    /// <param name="clicked_pos"></param>
    /// <param name="equip_id"></param>
    /// <param name="equip_num"></param>
    /// <returns></returns>
    private List<EquipItem> GenFanPaiDataOneGroup( int group_id, int clicked_pos, int equip_id, int equip_num)
    {
        List<EquipItem> equip_items = new List<EquipItem>();
        // 产生其它3个
        var rand_equips = EntityUtils.fetchRandReward(_tollgate_ctrl.model.CurTollgateInfo.scene_id, group_id, 4);
        for (int i = 1; i <= 4; i++)
        {
            EquipItem equip1 = new EquipItem();
            equip1.ch_equip_id = i;
            if (clicked_pos == i)
            {
                equip1.equip_id = equip_id;
                equip1.stack_num = equip_num;
            }
            else
            {
                var rand_equip = rand_equips[i - 1];
                equip1.equip_id = rand_equip.equip_id;
                equip1.stack_num = rand_equip.equip_num;
            }
            equip_items.Add(equip1);
        }
        return equip_items;
    }

    private IEnumerator PlayFanPai(GameObject go_pai_list, int group_id)
    {
        UnityEngine.UI.List list = go_pai_list.GetComponent<UnityEngine.UI.List>();
        // OnClickReward adds this key before starting the coroutine, so the lookup finds it.
        int selected_pos = _group2clicked_pos[group_id];

        //翻开点击位置
        GameObject go_item = list.GetItem(selected_pos - 1);
        // The picked card turns fully, and the coroutine waits for it before the other cards move.
        yield return Task.Call(PlayFanPaiOne(go_item));

        // 播放特效
        StartTask("Effect_opened" + group_id, PlayOpenedEffect(go_item));

        //转动其它
        for (int i = 0; i < list.ItemCount; i++)
        {
            if (i == selected_pos - 1)
                continue;

            GameObject go_card_angle = mygui_ext.FindChild(list.GetItem(i), "Equip/Selected", false, true);
            // The other backs turn to 90 together. Earlier indices run as sub-tasks, and the turn
            // at the final index is awaited; all of them use the same 0.25 s.
            if (i + 1 == list.ItemCount)
                yield return Task.Call(TweenUtils.RotateY(go_card_angle.transform, 90, 0.25f, false, easing.Linear.easeNone));
            else
                Task.RunSubTask(TweenUtils.RotateY(go_card_angle.transform, 90, 0.25f, false, easing.Linear.easeNone));
        }

        // Second half-turn for the other cards: each face is set to 270 and spun to 360 at the
        // same time, followed by a pause before their contents appear.
        for (int i = 0; i < list.ItemCount; i++)
        {
            if (i == selected_pos - 1)
                continue;

            GameObject go_item_temp = list.GetItem(i);
            GameObject go_card = mygui_ext.FindChild(go_item_temp, "Equip/CardFirstAngle", false, true);
            SetEquipItemAngle(go_item_temp, 270);
            Task.RunSubTask(TweenUtils.RotateY(go_card.transform, 360, 0.25f, false, easing.Linear.easeNone));
        }
        yield return 200;

        // Reward icons and counts fill in only after the faces have turned.
        for (int i = 0; i < list.ItemCount; i++)
        {
            if (i != selected_pos - 1)
                SetEquipItemData(list.GetItem(i));
        }
        yield return 160;

        //全部翻完后开启按钮
        if (_tollgate_ctrl.model.CurTollgateInfo.g2_rand_reward_eid != null && _group2clicked_pos.Count != 2)
            yield break;

        GameObject go_tips = this.FindChild("Texture (title)", false, true);
        go_tips.SetActive(true);

        Button btn = this.gameObject.GetComponent<Button>();
        if (btn == null)
            btn = this.gameObject.AddComponent<Button>();
        btn.enabled = true;

        // Only this group's card buttons are disabled. Cards in the other group stay enabled, but
        // OnClickReward ignores them because both groups already have entries.
        for (int i = 0; i < list.ItemCount; i++)
        {
            list.GetItem(i).GetComponent<Button>().enabled = false;
        }
        this.gameObject.GetComponent<UnityEngine.UI.Image>().raycastType = RaycastType.Rect;
    }

    /// <summary>
    /// 翻牌一个
    /// </summary>
    private IEnumerator PlayFanPaiOne(GameObject go_item)
    {
        SoundManager.PlayUISound(50054, true, false);
        GameObject go_selected = mygui_ext.FindChild(go_item, "Equip/Selected", false, true);
        // The back turns edge-on (0 to 90), then the face is swapped in at 270 and turned to 360,
        // so the flip looks like one continuous turn.
        yield return Task.Call(TweenUtils.RotateY(go_selected.transform, 90, 0.25f, false, easing.Linear.easeNone));
        SetEquipItemAngle(go_item, 270);
        yield return Task.Call(TweenUtils.RotateY(mygui_ext.FindChild(go_item, "Equip/CardFirstAngle" ,false, true).transform, 360, 0.25f, false, easing.Linear.easeNone));
        // The reward content appears only once the face is square to the viewer.
        SetEquipItemData(go_item);
    }

    /// <summary>
    /// 播放开启效果
    /// </summary>
    private IEnumerator PlayOpenedEffect(GameObject go_item)
    {
        //播放特效
        SimpleEffect effect = null;
        effect = this.PlayEffect(
        "ui_tollgate_openui",go_item, Vector2.zero, 900, -5
        );
        // The leave callback stops the effect when this task ends or is stopped.
        Task.SetLeave(delegate()
        {
            effect.StopPlay();
        });
        // The long wait keeps the task running, so the effect lasts until the task is left and the
        // callback above stops it.
        yield return 900000;//应该是不限时间的播放特效
    }

    /// <summary>
    /// 设置卡牌角度
    /// </summary>
    private void SetEquipItemAngle(GameObject go_item, float angle = 270f)
    {
        // Hides the back and shows the face at the given y angle; callers pass 270 so a tween to
        // 360 covers the last quarter turn.
        GameObject temp = mygui_ext.FindChild(go_item, "Equip/Selected", false, true);
        temp.SetActive(false);

        temp = mygui_ext.FindChild(go_item, "Equip/CardFirstAngle", false, true);
        temp.SetActive(true);
        Transform transform = temp.GetComponent<Transform>();

        var eulerAnglesEnd = transform.localEulerAngles;
        eulerAnglesEnd.y = angle;
        transform.localEulerAngles = eulerAnglesEnd;
    }

    /// <summary>
    /// 设置物品数据
    /// </summary>
    /// <param name="go_item"></param>
    private void SetEquipItemData(GameObject go_item)
    {
        // Reads the EquipItem stored by SetPaiItemData; its equip_id and stack_num come from
        // GenFanPaiDataOneGroup.
        EquipItem item_data = mygui_ext.GetData(go_item) as EquipItem;

        GameObject go_equip = mygui_ext.FindChild(go_item, "Equip_data", false, true);
        mygui_ext.SetChildsActive(go_item, true);
        equip_ext.SetEquipItemUI(go_equip, item_data.equip_id, item_data.stack_num, false);

        // The back is hidden again so it does not cover the revealed reward.
        mygui_ext.FindChild(go_item, "Equip/Selected", false, true).SetActive(false);
    }


    /// <summary>
    /// 领取翻牌的奖励
    /// </summary>
    /// <param name="id"></param>
    private void OnClickReward(string id)
    {

        // The clicked card's parent is the list object, whose data is the group id 4 or 5.
        int selected_group = System.Convert.ToInt32(mygui_ext.GetData(_cur_sender.transform.parent.gameObject));

        // A second click in a group that already has a pick does nothing.
        if (false == _group2clicked_pos.ContainsKey(selected_group))
        {
            GameObject go_mark = null;
            // Any group other than 4 maps to the second list.
            if (selected_group == 4)
            {
                go_mark = base.FindChild("Group_1list", false, true);
            }
            else
            {
                go_mark = base.FindChild("Group_2list", false, true);
            }

            //翻过的牌
            EquipItem lable_item = mygui_ext.GetData(_cur_sender) as EquipItem;

            // The group's data is rebuilt and the key added before StartTask, because PlayFanPai
            // reads the picked position from _group2clicked_pos.
            UpdateFanPaiClieckedUI(go_mark, selected_group, lable_item.ch_equip_id);
            _group2clicked_pos.Add(selected_group, lable_item.ch_equip_id);        
                    
            StartTask("Btn_reward" + selected_group, PlayFanPai(go_mark, selected_group));
        }
    }

    public static void ShowTollgateFanPaiPanel()
    {
        // Any open instance is hidden by name first; Show then runs OnShow on the new panel, which
        // resets the picks.
        UIManager.HidePanel("TollgateFanPaiPanel");
        TollgateFanPaiPanel panel = new TollgateFanPaiPanel();
        panel.Show();
    }

}
