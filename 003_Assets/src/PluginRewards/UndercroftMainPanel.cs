/*
 * Drives the undercroft panel, which has an experience bar split into segments of four milestone
 * rewards, a button for yesterday's reward and the first-clear reward of the next layer. OnShow
 * subscribes UpdateUI to the model's info event, requests fresh data and starts the _UpdateSlider
 * coroutine. UpdateUI refreshes buttons and texts, then calls UpdateExp to lay out the segment
 * that holds _old_exp. _old_exp is the displayed experience shared by these methods: the coroutine
 * moves it toward the model's exp each frame and announces the milestones it passes. When it
 * reaches a segment's end, the coroutine calls UpdateUI to load the next segment.
 */
using entity;
using mygui2;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UndercroftMainPanel : MyPanel2
{
    private MoneyBarLogic _moneybar;

    private UndercroftModel _model;
    private UndercroftControl _ctrl;

    // 立即领取
    private Button _yes_reward;

    /// <summary>
    /// Created only while the slider value is nonzero; UpdateExpEffectPos and OnHide stop it and
    /// null it so it can be created again.
    /// </summary>
    private SimpleEffect _slider_effect;
    /// <summary>
    /// Its Value is a 0..1 fraction of the current segment, not an absolute experience amount.
    /// </summary>
    private ClipSlider _slider;

    // 进度条长度
    private float _slider_len;
    // 旧经验值
    private int _old_exp;
    // 当前经验值起始
    private int _current_begin_exp;
    // 当前经验值终止
    private int _current_end_exp;
    // 当前经验值长度
    private int _slider_len_exp;

    // 经验值图标列表
    private List<GameObject> _exp_icons = new List<GameObject>();

    // 经验值奖励
    private List<UndercroftExpReward> _reward_entitys = new List<UndercroftExpReward>();

    // 昨日个人奖励领取动效
    private SimpleEffect _yesterday_effect;
    // 经验奖励动效
    private SimpleEffect _exp_reward_effecf;


    // 初始
    protected override void OnInit()
    {
        // The base init runs first so that FindChild and SetActive below can find the panel's
        // children.
        base.OnInit();

        _moneybar.MoneyMask = MoneyMask.Gold | MoneyMask.Charge;
        _ctrl = PluginMM.undercroft;
        _model = PluginMM.undercroft.model;
        _depth = 3000;

        _yes_reward = base.FindChild<Button>("YesterdayRward/Button");
        _slider = FindChild<ClipSlider>("Slider");

        // 获取进度条长度
        _slider_len = _slider.gameObject.GetComponent<RectTransform>().rect.width;

        // 经验值图标列表
        for (int i = 1; i <= 4; ++i)
            _exp_icons.Add(base.FindChild(string.Format("ExpIcon_{0}", i)));

        // 初始隐藏
        SetActive("Slider/@Text1", false);
        // 隐藏昨日奖励按钮
        SetActive("YesterdayRward/Button", false);
    }

    #region 父类接口

    // 清理
    protected override void OnTerm()
    {
        _exp_icons.Clear();
    }

    // 显示
    protected override void OnShow()
    {
        SetActive("ExpNum", false);

        // -1 marks "not yet seeded". The first UpdateUI that has data sets it to the stored exp,
        // so opening the panel shows the bar as it stands instead of animating it up from zero.
        _old_exp = -1;
        _current_begin_exp = 0;
        _current_end_exp = 0;

        PlayEffect(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(639474), FindChild("YesterdayRward/@Button"), Vector2.zero, float.MaxValue, -5);

        // The handler is subscribed before RequestInfo, so the reply that raises the event reaches
        // UpdateUI; the direct call below draws whatever data is already cached.
        _model.EventSelfInfoUpdate += UpdateUI;

        _model.RequestInfo();

        UpdateUI();

        // Runs every frame while the panel is shown and animates _old_exp toward the model's exp.
        StartTask("_UpdateSlider", _UpdateSlider());
    }

    // 关闭
    protected override void OnHide()
    {
        // Unsubscribing keeps model updates from touching this panel while it is hidden; the
        // handler is subscribed again on the next OnShow.
        _model.EventSelfInfoUpdate -= UpdateUI;

        // 停止进度条动效
        if (_slider_effect != null)
        {
            _slider_effect.StopNow();
            _slider_effect = null;
        }

        if (_exp_reward_effecf != null)
        {
            _exp_reward_effecf.StopNow();
            _exp_reward_effecf = null;
        }

        if (_yesterday_effect != null)
        {
            _yesterday_effect.StopNow();
            _yesterday_effect = null;
        }
    }

    #endregion

    // 更新界面
    private void UpdateUI()
    {
        // Without data only the preview button is hidden and nothing else runs, so _old_exp stays
        // -1 until an update arrives.
        if (_model.Undercroft == null)
        {
            SetActive("Base/@Button", false);
            return;
        }

        // 经验奖励能不能领取
        bool b_exp_reward = _ctrl.HasExpReward();
        if (b_exp_reward)
        {
            // The effect is created only if none is playing, so repeated updates do not stack
            // copies of it.
            if (_exp_reward_effecf == null)
                _exp_reward_effecf = PlayEffect(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(394186), FindChild("Slider/@Text1"), Vector2.zero, 0f, -5);
        }
        else if (_exp_reward_effecf != null)
        {
            _exp_reward_effecf.StopNow();
            _exp_reward_effecf = null;
        }

        SetActive("Slider/@Text1", b_exp_reward);
        SetActive("Base/@Button", true);
        SetActive("YesterdayRward/Button", _model.Undercroft.last_day_lv > 0);

        if (_old_exp == -1)
            _old_exp = _model.Undercroft.exp;

        uint remainTime = PluginMM.counter.GetRemainTime(59);
        SetText("YesterdayRward/@Text2", Lang.GetString("UNDERCROFT_REWARD_TIMES", remainTime));
        SetText("YesterdayRward/Name", Lang.GetString("UNDERCROFT_REWARD_YESTERDAY_SHOW", _model.Undercroft.last_day_lv));

        // If the next layer has a row, its first-clear exp and gold are shown along with the enter
        // button. Otherwise the top layer is reached, the current level is shown with a max text,
        // and the enter button is hidden.
        if (DB.UndercroftBaseMap.HasKey(_model.Undercroft.level + 1))
        {
            SetText("Base/Name", Lang.GetString("UNDERCROFT_REWARD_YESTERDAY_LAYER", _model.Undercroft.level + 1));
            SetText("YesterdayRward/Time", Lang.GetString("UNDERCROFT_REWARD_YESTERDAY"));

            // 下一层首通奖励
            UndercroftBase undercroft_base = DB.UndercroftBaseMap[_model.Undercroft.level + 1];
            SetText("Base/@Text", string.Format(Lang.GetString("UNDERCROFT_EXP_LIMIT"),
                undercroft_base.first_exp,
                undercroft_base.first_gold));
            SetActive("YesterdayRward/@Button", true);
        }
        else
        {
            SetText("Base/Name", Lang.GetString("UNDERCROFT_REWARD_YESTERDAY_LAYER", _model.Undercroft.level));
            SetText("YesterdayRward/Time", Lang.GetString("UNDERCROFT_REWARD_END"));
            SetText("Base/@Text", Lang.GetString("UNDERCROFT_EXP_PERCENT_MAX"));
            SetActive("YesterdayRward/@Button", false);
        }

        // Today becomes a six-digit year-month-day number, so a later day compares greater than
        // the stored last_reward_date within the same century.
        int now = ConvertUtils.ToInt(string.Format("{0:yyMMdd}", DateTime.Now));
        // 今天是否领取
        bool b_flush_reward_title = _model.Undercroft.last_reward_date < now && _model.Undercroft.last_day_lv != 0;
        // This check sets the final visibility of the yesterday button. It shows only when a rank
        // was held yesterday (last_day_lv not 0) and no claim was made today.
        if (b_flush_reward_title)
        {
            SetActive("YesterdayRward/Button", true);
            if (_yesterday_effect == null)
                _yesterday_effect = PlayEffect(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(394186), FindChild("YesterdayRward/Button"), Vector2.zero, 0f, -5);
        }
        else
        {
            SetActive("YesterdayRward/Button", false);

            if (_yesterday_effect != null)
            {
                _yesterday_effect.StopNow();
                _yesterday_effect = null;
            }
        }

        UpdateExp();
    }

    #region 经验相关接口

    // 更新经验值
    private void UpdateExp()
    {
        // 获取 文任贡数值
        SetText("Slider/ExpNum", _model.Undercroft.exp.ToString());

        // 查找当前所在的奖励段
        int begin_index = -1;
        int end_index = 0;
        // The loop steps through segments of four until it finds the first one whose last
        // milestone (entity 4i) needs more than _old_exp. Example: if entity 4 needs 200 and
        // _old_exp is 150, i is 1, end_index is 3 and begin_index is -1, so the segment runs from
        // 0 to 200.
        for (int i = 1; ; ++i)
        {
            end_index = i * 4 - 1;
            UndercroftExpReward end_reward = _ctrl.GetExpRewardEntity(end_index + 1);
            if (_old_exp < end_reward.need_exp)
            {
                begin_index = (i - 1) * 4 - 1;
                break;
            }
        }

        _reward_entitys.Clear();
        SetActive("Base/@Button", true);

        // A begin_index of -1 means the first segment, which starts at 0; later segments start at
        // the need_exp of the previous segment's last milestone.
        _current_begin_exp = begin_index >= 0 ? _ctrl.GetExpRewardEntity(begin_index + 1).need_exp : 0;
        _current_end_exp = _ctrl.GetExpRewardEntity(end_index + 1).need_exp;

        for (int i = 1; i <= 4; ++i)
        {
            UndercroftExpReward cur_need_exp = _ctrl.GetExpRewardEntity(begin_index + 1 + i);
            // Milestones already passed are hidden and stored as null, so _reward_entitys stays
            // aligned index by index with _exp_icons and holds four entries.
            if (cur_need_exp.need_exp > _old_exp)
            {
                _exp_icons[i - 1].SetActive(true);
                mygui_ext.SetText(_exp_icons[i - 1], "text", cur_need_exp.need_exp.ToString());

                System.Collections.ArrayList reward = (System.Collections.ArrayList)cur_need_exp.reward[0];
                int mat_id = ConvertUtils.ToInt(reward[0].ToString());
                GameObject icon_base = mygui_ext.FindChild(_exp_icons[i - 1], "IconBase");
                equip_ext.SetEquipBoxUI(icon_base, mat_id, 0, 0, 2, true, false, true);
                mygui_ext.SetSprite(icon_base, "undercroft_exp_box");

                _reward_entitys.Add(cur_need_exp);

                // 图标在进度条上的位置
                float value = cur_need_exp.need_exp - _current_begin_exp;
                // Example: a milestone needing 100 in a 0..200 segment gives percent 0.5, which on
                // a 400-wide slider puts the icon at x 200.
                float percent = value / (_current_end_exp - _current_begin_exp);
                _exp_icons[i - 1].transform.localPosition = new Vector2(percent * _slider_len, 0f);
            }
            else
            {
                _exp_icons[i - 1].SetActive(false);
                _reward_entitys.Add(null);
            }
        }

        SetText("Slider/BeginExp", _current_begin_exp.ToString());
    }

    private IEnumerator _UpdateSlider()
    {
        while (true)
        {
            if (_model.Undercroft != null)
            {
                int target_exp = _model.Undercroft.exp;
                if (_old_exp == target_exp)
                {
                    _slider.Value = (float)(_model.Undercroft.exp - _current_begin_exp) / (float)(_current_end_exp - _current_begin_exp);
                    UpdateExpEffectPos();
                }
                else
                {
                    // 每段4秒走完
                    float speed = (_current_end_exp - _current_begin_exp) / 4f;
                    _old_exp += UnityEngine.Mathf.CeilToInt(speed * UnityEngine.Time.deltaTime);

                    // If the target lies past this segment, progress stops at the segment end so
                    // the next segment can be laid out; otherwise it stops at the target.
                    if (target_exp > _current_end_exp)
                    {
                        if (_old_exp >= _current_end_exp)
                            _old_exp = _current_end_exp;
                    }
                    else if (_old_exp > target_exp)
                    {
                        _old_exp = target_exp;
                    }

                    // 达到的经验奖励
                    for (int i = 0; i < 4; ++i)
                    {
                        // The slot is set to null after the tip and fly effect, so each milestone
                        // is announced once per segment layout.
                        if (_reward_entitys[i] != null && _old_exp >= _reward_entitys[i].need_exp)
                        {
                            BaseMM.notice.ShowTip(Lang.GetString("UNDERCROFT_EXP_REWARD_GET", GetRewardTitles(_reward_entitys[i].reward)), false, false);
                            StartTask("_PlayExpEffect", _PlayExpEffect(_exp_icons[i]));
                            _reward_entitys[i] = null;
                        }
                    }

                    _slider.Value = (float)(_old_exp - _current_begin_exp) / (float)(_current_end_exp - _current_begin_exp);
                    UpdateExpEffectPos();

                    // At the segment end the coroutine waits, then calls UpdateUI. UpdateExp then
                    // picks the next segment, because _old_exp now equals the last milestone's
                    // need_exp and is no longer below it.
                    if (_old_exp == _current_end_exp)
                    {
                        yield return 300;

                        UpdateUI();
                    }
                }
            }

            yield return null;
        }
    }
    // 获取奖励名字段
    private string GetRewardTitles(ArrayList rewards)
    {
        string strContext = "";
        bool first = true;
        // Each entry is itself a list whose first element is an item id looked up in
        // DB.EquipBaseMap. Titles are joined with commas, for example "A,B" for two entries; an
        // empty list returns "".
        foreach (ArrayList reward in rewards)
        {
            int id = ConvertUtils.ToInt(reward[0].ToString());

            if (first)
            {
                first = false;
                strContext += DB.EquipBaseMap[id].title;
            }
            else
                strContext += string.Format(",{0}", DB.EquipBaseMap[id].title);
        }

        return strContext;
    }
    // 经验动效
    private IEnumerator _PlayExpEffect(GameObject obj)
    {
        // The item flies from the icon toward the claim text, then the icon plays a sine tween and
        // is hidden when the tween's task finishes.
        PluginMM.mainui.prop_change_panel.PlayFlyEffect(obj.transform, FindChild("Slider/@Text1").transform);

        yield return Task.Call(TweenUtils.PlaySin(obj.transform, 1.3f, 0.2f));

        obj.SetActive(false);
    }

    // 更新经验sider的动效位置
    private void UpdateExpEffectPos()
    {
        // 进度条动效
        if (_slider.Value != 0f)
        {
            if (_slider_effect == null)
                _slider_effect = PlayEffect(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(669414), _slider.gameObject, Vector2.zero, -1f, 0);
            // The effect sits at the fill's leading edge; for example, a Value of 0.25 on a
            // 400-wide slider puts it at x 100.
            float len = _slider_len * _slider.Value;
            _slider_effect.transform.localPosition = new Vector2(len, 0f);
        }
        else if (_slider_effect != null)
        {
            _slider_effect.StopNow();
            _slider_effect = null;
        }
    }
    #endregion

    #region  点击接口

    protected override void OnClick(string id)
    {     
        switch (id)
        {
            case "Base/@Button":
                PluginMM.undercroft.ShowRewardPreview();
                break;
            case "YesterdayRward/Button":
                {
                    // 领取昨日个人排名奖励
                    List<EquipItem> _reward = new List<EquipItem>();

                    // The preview is built from yesterday's layer row: two items with fixed ids
                    // whose counts come from yestoday_exp and yestoday_fhq. The claim request is
                    // sent only from the confirm callback of the reward panel.
                    UndercroftBase undercroft_base = DB.UndercroftBaseMap[_model.Undercroft.last_day_lv];
                    EquipItem equip = new EquipItem();
                    equip.equip_id = 89000025;
                    equip.stack_num = undercroft_base.yestoday_exp;

                    EquipItem equip_fhq = new EquipItem();
                    equip_fhq.equip_id = 21010500;
                    equip_fhq.stack_num = undercroft_base.yestoday_fhq;

                    _reward.Add(equip);
                    _reward.Add(equip_fhq);

                    CommonRewardPanel.ShowRewardPanel(
                        Lang.GetString("UNDERCROFT_REWARD_YESTERDAY_SHOW", _model.Undercroft.last_day_lv), _reward, "", null, true, () =>
                    {
                        _model.FetchYesterdayReward();
                    });
                }
                break;
            case "YesterdayRward/@Button":
                PluginMM.undercroft.Enter();
                break;
            case "Slider/@Text1":
                PluginMM.undercroft.ShowExpReward();
                break;
        }
    }

    #endregion
}
