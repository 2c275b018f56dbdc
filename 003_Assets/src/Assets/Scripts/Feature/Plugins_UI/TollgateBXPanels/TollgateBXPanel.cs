/*
 * Runs the boss fight screen, which shows the boss model in a rendered room with its level, life
 * percentage and discoverer title, and sends attacks. OnInit subscribes to the model's attacked
 * event and sets up the room, and OnTerm undoes both. The fight button calls SendAttack. When the
 * model raises the event, a visible panel plays PlayAttackEffect and then opens the result panel
 * through the controller, while a hidden panel opens it at once. The reward button lists the
 * chapter's kill, discover and harm rewards in a shared preview panel.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using mygui2;
using UnityEngine;
using UnityEngine.UI;



public class TollgateBXPanel : MyPanel2
{
    private TollgateBXControl _ctrl = null;

    // 怪物房间
    private GuiAppearRoom _monster_room;

	//初始化
	protected override void OnInit()
	{
        _ctrl.model.TollgateBXAttackedEvent += TollgateBXAttackedEvent;
        // The room renders the boss model into $RawImageboss and takes touch input from
        // $boss_tabarea, and UpdateMHunterAppear later supplies the model to show.
        _monster_room = CustomRoom.CreateRoom<GuiAppearRoom>("Plugins_UI/process_common_new/MonsterRoom");
        _monster_room.SetImage(FindChild<RawImage>("$RawImageboss", false, true));
        _monster_room.SetTouchArea(FindChild("$boss_tabarea", false, true));
        _monster_room.ViewType = AppearViewType.All;
        _monster_room.RotateY = 0;

    }

	//已经显示
	protected override void OnShow()
	{
		UpdateUI();
	}

	//已经隐藏
	protected override void OnHide()
	{
	}

	//已经关闭
	protected override void OnTerm()
	{
		// Unsubscribing keeps later attack events from reaching this closed panel, and clearing
		// the room field makes the check skip a second destroy.
		_ctrl.model.TollgateBXAttackedEvent -= TollgateBXAttackedEvent;
		//销毁房间
		if (_monster_room)
		{
			_monster_room.Destroy();
			_monster_room = null;
		}
	}


    /// <summary>
    /// 按钮被点击
    /// </summary>
	protected override void OnClick(string id)
    {
        if (id == "$fight_button") //战斗
        {
            DoAttack();
        }
        else if (id == "$desc_button") //掉落预览
        {
            DoShowRewardPreview();
        }
    }


    /// <summary>
    /// 伤害事件
    /// </summary>
    private void TollgateBXAttackedEvent()
    {
        //界面可见时,播完攻击，就切换到结算界面
        if (Visible)
        {
            // The coroutine opens the result panel when it finishes, so this branch returns early
            // to avoid opening it twice.
            StartTask("$Attack", PlayAttackEffect());
            return;
        }

        _ctrl.ShowTollgateBXJieSuanPanel();
    }



    /// <summary>
    /// 更新UI
    /// </summary>
    private void UpdateUI()
    {
        if (!Visible)
            return;

        // Re-activates the center group, which PlayAttackEffect hides during the shake.
        FindChild("$PanelCenter", false, true).SetActiveIfNeed(true);

        PackTollgateBX.TollgateBXIns tb = _ctrl.model.tollgate_bx_ins;
        entity.TollgateBXBase tb_base = DB.TollgateBXBaseMap[tb.chapter_id];

        UpdateProcess(tb_base);

        UpdateMHunterAppear(tb_base);

        //标题
        FindChild("$Nameboss", false, true).SetTextAndActive(Lang.GetString("plugin_tollgate_bx_caption", tb.discover_nick));

    }


    /// <summary>
    /// 更新怪物预览
    /// </summary>
    private void UpdateMHunterAppear(entity.TollgateBXBase tollgate_bx_base)
    {
        // Rotation is reset before the model is assigned, so each refresh starts from the same
        // facing, and then the camera offset and target angle are fixed.
        _monster_room.RotateY = 0;

        FighterAppearData appear_data = new FighterAppearData();
        appear_data.res_id = tollgate_bx_base.res_id;
        appear_data.nick = "";
        _monster_room.SetAppearData(appear_data);

        _monster_room.SetCameraAdjust(2.05f, 2.2f, 0f);
        _monster_room.SetTargetRotate(0f, 328f, 0f);
    }


    /// <summary>
    /// 更新进度条
    /// </summary>
    private void UpdateProcess(entity.TollgateBXBase tollgate_bx_base)
    {
        PackTollgateBX.TollgateBXIns tb = _ctrl.model.tollgate_bx_ins;

        //怪物生命
        GameObject go_monster_hp = FindChild("$LifeProgressBar", false, true);
        
        //等级
        go_monster_hp.FindChild("$LevelProgressBar", false, true).SetText("LV." + tollgate_bx_base.level);

        //总体进度
        GameObject go_process = go_monster_hp.FindChild("$LifeSlider", false, true);
        GameObject go_slider = go_process.FindChild("$slider", false, true);
        GameObject go_text = go_process.FindChild("$TxtBossLife", false, true);
        
        // Uses long arithmetic and truncation as in the result panel: hp 7,500 of 20,000 gives 37,
        // shown as 0.37 and "37%".
        int v = (int)(tb.hp * 100L / tollgate_bx_base.max_hp);
        go_slider.GetComponent<ClipSlider>().Value = v / 100f;

        //这是文字
        go_text.SetText(v + "%");
    }

    /// <summary>
    /// 攻击
    /// </summary>
    private void DoAttack()
    {
        _ctrl.model.SendAttack();
    }

    private void DoShowRewardPreview()
    {
        PackTollgateBX.TollgateBXIns tb = _ctrl.model.tollgate_bx_ins;
        entity.TollgateBXBase tb_base = DB.TollgateBXBaseMap[tb.chapter_id];

        //读取击杀
        List<entity.EquipItem> kill_items = EquipUtils.EquipsHtArr2EquipItems(tb_base.kill_rewards, null);
        List<entity.EquipItem> discover_items = EquipUtils.EquipsHtArr2EquipItems(tb_base.discover_rewards, null);
        List<entity.EquipItem> harm_items = EquipUtils.EquipsHtArr2EquipItems(tb_base.harm_rewards, null);

        // The order of this list sets the order of sections in the preview: kill, discover, then
        // harm.
        List<KeyValuePair<string, List<entity.EquipItem>>> items_with_title = new List<KeyValuePair<string, List<entity.EquipItem>>>();
        items_with_title.Add(new KeyValuePair<string, List<entity.EquipItem>>(Lang.GetString("EquipItem_tip_desc_xiji"), kill_items));
        items_with_title.Add(new KeyValuePair<string, List<entity.EquipItem>>(Lang.GetString("EquipItem_tip_desc_faxian"), discover_items));
        items_with_title.Add(new KeyValuePair<string, List<entity.EquipItem>>(Lang.GetString("EquipItem_tip_desc_diss"), harm_items));

        CommonRewardPreviewPanel.Show(items_with_title);
    }

    IEnumerator PlayAttackEffect() 
    {
        // A boss at zero HP or below counts as a win, which lengthens the first pause from 0.5 to
        // 1.2 seconds and picks UI_kai_2 instead of UI_kai_1.
        bool is_win = _ctrl.model.tollgate_bx_ins.hp <= 0;

        GameObject go_root = FindChild("$PanelCenter");

        //屏幕震动
        {
            go_root.SetActiveIfNeed(false);
            yield return new WaitForSeconds(is_win? 1.2f: 0.5f);
            // The shake plays on the room's camera between the two pauses, while the center group
            // is still hidden.
            PluginMM.camera.PlayShock(_monster_room.camera);
            yield return new WaitForSeconds(0.2f);
            go_root.SetActiveIfNeed(true);
        }

        GameObject go_process = go_root.FindChild("$progress");


        this.PlayEffect(is_win ? "EffectUI/UI_other/UI_kai_2" : "EffectUI/UI_other/UI_kai_1", go_process, Vector2.zero, 5, -5);

        yield return new WaitForSeconds(0.2f);

        // The result panel opens 0.9 seconds after the coroutine starts, or 1.6 seconds on a win.
        _ctrl.ShowTollgateBXJieSuanPanel();

    }


}
