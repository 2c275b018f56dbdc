/*
 * Shows the outcome of an undercroft run and animates the experience it earned. OnShow enables the
 * enter button from two counter timers and the level count, then UpdateUI finds the group of four
 * experience rewards that contains result.old_exp and places their icons along a clipped slider.
 * The _UpdateSlider coroutine moves _old_exp toward result.undercroft.exp, firing a tip and an
 * icon tween as each threshold is passed. When the animated value reaches the group's last
 * threshold, UpdateUI runs again and lays out the next four. result must be assigned before the
 * panel is shown, because OnShow reads it directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using entity;
using mygui2;
using PackUndercroft;

public class UndercroftPassPanel : MyPanel2 {
    // Cache --------------------
    UndercroftControl _ctrl;

    SimpleEffect _slider_effect;
    ClipSlider _slider;
    /// <summary>
    /// Slider width in local units; multiplying a 0–1 fill fraction by it gives the x position of
    /// icons and the slider effect.
    /// </summary>
    float _slider_len;
    /// <summary>
    /// Animated experience value: it starts at result.old_exp and is stepped toward the target each
    /// frame.
    /// </summary>
    int _old_exp;
    /// <summary>
    /// The current row spans from this value (0 for the first row) to _current_end_exp; both are
    /// used as divisors' bounds for fill fractions.
    /// </summary>
    int _current_begin_exp;
    int _current_end_exp;
    int _slider_len_exp;
    List<GameObject> _exp_icons = new List<GameObject>();

    /// <summary>
    /// One slot per icon, kept aligned with _exp_icons; a null slot means that threshold was
    /// already passed, so no tip fires for it.
    /// </summary>
    List<UndercroftExpReward> _reward_entitys = new List<UndercroftExpReward>();

    // Memberes --------------------

    // Recv
    public M2C_UNDER_CROFT_FINISH result;

    // Game --------------------
    protected override void OnInit() {
        base.OnInit();

        _ctrl = PluginMM.undercroft;

        _slider = FindChild<ClipSlider>("Bg/MaskPanel/Bg_2", false);
        _slider_len = _slider.gameObject.GetComponent<RectTransform>().rect.width;
        for (int i = 1; i <= 4; ++i) {
            _exp_icons.Add(FindChild(string.Format("Bg/MaskPanel/Bg_2/Bg_3_{0}", i), false));
        }
    }

    protected override void OnTerm() {
        _exp_icons.Clear();
    }

    protected override void OnShow() {
        SetActive("UpDown/Top/Down/timeout", false);

        // 倒计时
        {
            uint time = PluginMM.counter.GetRemainTime(59);
            uint time_a = PluginMM.counter.GetRemainTime(60);
            // Entering again requires a level below the number of base entries and remaining time
            // on either counter.
            bool canEnter = result.undercroft.level < DB.UndercroftBaseList.Count && (time > 0 || time_a > 0);

            Button enterBtn = FindChild<Button>("UpDown/Btn", false);
            if (canEnter) {
                enterBtn.interactable = true;
            }
            else {
                enterBtn.interactable = false;
            }
            
            UnityEngine.ugui_ext.SetGrayAll( enterBtn.gameObject, false == enterBtn.interactable);
        }

        _old_exp = result.old_exp;

        UpdateUI();

        StartTask("updateSlider", _UpdateSlider());
    }

    /// <summary>
    /// Dropping the effect reference here makes UpdateExpEffectPos create a fresh one on the next
    /// show.
    /// </summary>
    protected override void OnHide() {
        if (_slider_effect != null) {
            _slider_effect.StopNow();
            _slider_effect = null;
        }
    }

    // Ctrl --------------------
    void UpdateUI() {
        int base_id = PluginMM.undercroft.model.Undercroft.level;
        UndercroftBase base_entity = DB.UndercroftBaseMap[base_id];
        SetText("Top/Scroll (1)/Scroll/Text",
                Lang.GetString("FirstRechargeReward",
                               string.Format("{0} {1}", (int)(base_entity.first_gold * PluginMM.timer.model.income_rate),
                                             base_entity.first_exp)));
        SetText("UpDown/Top/Down/exp", result.undercroft.exp.ToString());

        bool hasMiaosha = false;
        // is_miaosha is nullable, and null is treated as false.
        if (result.is_miaosha != null) {
            hasMiaosha = (bool)result.is_miaosha;
        }

        if (hasMiaosha) {
            SetText("UpDown/Top/Down/AddShengming/Text", Lang.GetString("PassCrittahit"));
            SetActive("UpDown/Top/Down/AddShengming/HpTop", true);
        } else {
            SetText("UpDown/Top/Down/AddShengming/Text", Lang.GetString("PassNoCrittahit"));
            SetActive("UpDown/Top/Down/AddShengming/HpTop", false);
        }

        // Reward entities are indexed from 1 in groups of four. Row 1 checks entity 4, row 2
        // checks entity 8, and so on. The first row whose last threshold exceeds _old_exp is
        // chosen, with begin_index set to the index just before the row (-1 for row 1). The loop
        // only ends when such a row is found.
        int begin_index = -1;
        int end_index = 0;
        for (int row = 1; ; ++row) {
            end_index = row * 4 - 1;
            UndercroftExpReward row_end = _ctrl.GetExpRewardEntity(end_index + 1);
            if (_old_exp < row_end.need_exp) {
                begin_index = (row - 1) * 4 - 1;
                break;
            }
        }

        _reward_entitys.Clear();
        SetActive("Bg/MaskPanel/Bg_2/Bg_4", true);

        // For row 2, begin_index is 3, so the row starts at entity 4's need_exp. For row 1 it
        // starts at 0.
        _current_begin_exp = begin_index >= 0 ? _ctrl.GetExpRewardEntity(begin_index + 1).need_exp : 0;
        _current_end_exp = _ctrl.GetExpRewardEntity(end_index + 1).need_exp;

        for (int i=1; i<=4; ++i) {
            UndercroftExpReward _reward_entity = _ctrl.GetExpRewardEntity(begin_index + 1 + i);

            // Thresholds already passed by _old_exp hide their icon and store null, so the slot
            // still lines up with its icon.
            if (_reward_entity.need_exp > _old_exp) {
                _exp_icons[i-1].SetActive(true);
                mygui_ext.SetText(_exp_icons[i-1], "Text", _reward_entity.need_exp.ToString());

                // Only the first item of the reward list is shown on the icon.
                ArrayList _ary = (ArrayList)_reward_entity.reward[0];
                int kind_id = ConvertUtils.ToInt(_ary[0].ToString());
                GameObject equip_rt = mygui_ext.FindChild(_exp_icons[i-1], "Equipment", false);
                equip_ext.SetEquipBoxUI(equip_rt, kind_id, 0, 0, 2, true, false, true, -1);
                mygui_ext.SetSprite(equip_rt, "Component/Common/Bg_DropSpot1");

                _reward_entitys.Add(_reward_entity);

                // Example: with a row from 100 to 500 and need_exp 300, rate is 0.5 and the icon
                // sits at half the slider length.
                float offset = _reward_entity.need_exp - _current_begin_exp;
                float rate = offset / (_current_end_exp - _current_begin_exp);
                _exp_icons[i-1].transform.localPosition = new Vector2(rate * _slider_len, 0f);
            } else {
                _exp_icons[i-1].SetActive(false);
                _reward_entitys.Add(null);
            }
        }

        SetText("UpDown/Top/Down/AddShengming/HpTop/NumExternal/NumInternal", _current_begin_exp.ToString());
    }

    IEnumerator _UpdateSlider() {
        while (true) {
            if (result.undercroft == null) {
                yield return null;
                continue;
            }

            int target_exp = result.undercroft.exp;
            // Once the animation has caught up, the slider just shows the real experience each
            // frame.
            if (_old_exp == target_exp) {
                _slider.Value = (float)(result.undercroft.exp - _current_begin_exp) / (float)(_current_end_exp - _current_begin_exp);
                UpdateExpEffectPos();
                yield return null;
                continue;
            }

            // The step is a quarter of the row span per second, so crossing a full row takes about
            // four seconds. Example: span 400 at deltaTime 0.016 gives 1.6, rounded up to 2.
            float step = (_current_end_exp - _current_begin_exp) / 4f;
            _old_exp += Mathf.CeilToInt(step * Time.deltaTime);

            // A target beyond this row is clamped to the row end so the row switch below can
            // happen. Otherwise the value is clamped to the target itself.
            if (target_exp > _current_end_exp) {
                if (_old_exp >= _current_end_exp) {
                    _old_exp = _current_end_exp;
                }
            } else if (_old_exp > target_exp) {
                _old_exp = target_exp;
            }

            // Each passed threshold shows its tip once, because its slot is nulled right after.
            for (int j=0; j<4; ++j) {
                UndercroftExpReward _base_entity = _reward_entitys[j];
                if (_base_entity == null || _old_exp < _base_entity.need_exp) {
                    continue;
                }

                BaseMM.notice.ShowTip(Lang.GetString("GetRewardTitles", GetRewardTitles(_base_entity.reward)), false, false);
                StartTask("Exp_effect", _PlayExpEffect(_exp_icons[j]));
                _reward_entitys[j] = null;
            }

            _slider.Value = (float)(_old_exp - _current_begin_exp) / (float)(_current_end_exp - _current_begin_exp);
            UpdateExpEffectPos();

            // At the row end it yields 300 to the task runner and rebuilds the layout. _old_exp
            // now equals the finished row's last need_exp, so the row search moves on to the next
            // row.
            if (_old_exp == _current_end_exp) {
                yield return 300;
                UpdateUI();
            }

            yield return null;
        }
    }

    /// <summary>
    /// Titles are joined with "、", and the first title has no separator before it.
    /// </summary>
    string GetRewardTitles(ArrayList rewards) {
        string rsult = "";
        bool isFirst = true;
        foreach (ArrayList reward in rewards) {
            int kind_id = ConvertUtils.ToInt(reward[0].ToString());
            if (!isFirst) {
                rsult += string.Format("、{0}", DB.EquipBaseMap[kind_id].title);
            } else {
                rsult += DB.EquipBaseMap[kind_id].title;
            }
            isFirst = false;
        }
        
        return rsult;
    }
    
    IEnumerator _PlayExpEffect(GameObject obj) {
        IEnumerator task;
        
        {
            // The icon is hidden only after this tween finishes.
            task = Task.Call(TweenUtils.PlaySin(obj.transform, 1.3f, 0.2f));
        }
        
        yield return task;
        
        obj.SetActive(false);
    }
    
    void UpdateExpEffectPos() {
        // With no fill, the effect is stopped. With some fill, it is created on first need and
        // kept at the fill edge.
        if (_slider.Value == 0.0f) {
            if (_slider_effect != null) {
                _slider_effect.StopNow();
                _slider_effect = null;
            }
            return;
        }

        if (_slider_effect == null) {
            _slider_effect = PlayEffect("Effect/Undercroft/ExpSlider", _slider.gameObject, new Vector2(0.0f, 0.0f), -1f, 0);
        }
        
        float x = _slider_len * _slider.Value;
        _slider_effect.transform.localPosition = new Vector2(x, 0.0f);
    }

    // Event --------------------

	protected override void OnClick (string id)
	{
        string action = id;
        if (action == null) {
            return;
        }
        
        // The enter button starts a new run, while Btn_QuickPoint leaves the current scene
        // behaviour. Both paths hide the panel.
        if ("UpDown/Btn" == action) {
            PluginMM.undercroft.Enter();
            Hide();
        }
        else if(action == "Btn_QuickPoint") {
            PluginMM.scene.LeaveCurrentBehaviour();
            Hide();
        }
	}

    /// <summary>
    /// Back leaves the current scene behaviour without calling Hide.
    /// </summary>
    public override bool OnPressBack() {
        PluginMM.scene.LeaveCurrentBehaviour();
        return true;
    }
}
