/*
 * Shows the wedding scene's progress bar, status text and countdowns from the wedding info held by
 * the scene model. OnShow hooks UpdateUI to the model's update event and starts two looping tasks.
 * One eases the slider toward the ratio that UpdateUI computes. The other refreshes the countdown
 * text every pass and leaves the scene once the grace period after the end has run out. OnHide
 * removes only the event handler. Clicking the invite icon opens a reward preview built from the
 * wedding table.
 */
using entity;
using mygui2;
using PackWedding;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 婚礼活动流程面板
/// </summary>
public class WeddingStatusPanel : MyPanel2
{
    private ClipSlider _slider;

    private WeddingSceneModel _model;

    private GameObject _title;

    // 自动离开
    private GameObject _auto_leave;

    private GameObject _btn;

    private GameObject _effect;

    // 目标气氛值
    float _target_qifen_value;

    protected override void OnInit()
    {
        _slider = FindChild<ClipSlider>("HCSlider", false, true);

        _title = FindChild("Title", false, true);

        // The model is read once at init; if the current wedding scene is not a
        // WeddingSceneControl, the as cast yields null and reading model throws.
        _model = (PluginMM.wedding_scene as WeddingSceneControl).model;

        _auto_leave = FindChild("TImer1", false, true);
        _btn = FindChild("Icons/Icon_WeddingInvite", false, true);
        _effect = FindChild("Slider_Effect", false, true);
        _slider.Value = 0;
    }

    protected override void OnShow()
    {
        // Resetting here makes each showing animate the bar up from empty.
        _slider.Value = 0;

        _model.EvenInfotUpdate += UpdateUI;

        StartTask("_UpdateTime", _UpdateTime());

        // Called directly so the panel is filled before the first model event arrives.
        UpdateUI();
        StartTask("_UpdateQifenValue", _UpdateQifenValue());
    }

    protected override void OnHide()
    {
        _model.EvenInfotUpdate -= UpdateUI;
    }

    void UpdateUI()
    {
        M2C_WEDDING_INFO weddingInfo = _model.WeddingInfo;
        if (null != weddingInfo)
        {
            //气氛 =============
            int val = (int)_model.WeddingInfo.qifen_value;
            Wedding data = DB.WeddingMap[(int)_model.WeddingInfo.type];
            // qifen_index is 1-based, so it is shifted down to index the reward rows; the row's
            // entry under key "206" is the maximum for that stage.
            Hashtable hash = (Hashtable)data.qifen_index_reward[(int)_model.WeddingInfo.qifen_index - 1];
            int max = ConvertUtils.ToInt(hash["206"].ToString());

            // For example, val 160 and max 200 give 0.8, which starts the button shake below.
            _target_qifen_value = (float)val / max;
            SetText("QIFEN/Value", string.Format("{0}/{1}", val, max));

            // 气氛小于80%
            if (_target_qifen_value < 0.8f)
            {
                StopTask("_ShakeBtn");
            }
            else
            {
                StartTask("_ShakeBtn", _ShakeBtn());
            }

            // 婚礼状态 =============
            // 1开始2发送祝福3抛绣球4敬茶5拜堂6结束
            uint status = weddingInfo.status;

            // 开始倒计时
            if (status == (uint)WeddingSceneControl.ST.Start)
            {
                // 文字
                SetText("StatusTip", Lang.GetString("WEDDING_BEFORE_BEGIN"));

                _title.SetActive(true);

                _auto_leave.SetActive(false);
            }
            // 结束离开倒计时
            else if (status == (uint)WeddingSceneControl.ST.End)
            {
                _title.SetActive(false);

                _auto_leave.SetActive(true);
            }
            // 婚礼进行中
            else
            {
                // 文字
                SetText("StatusTip", Lang.GetString("WEDDING_IN_PROGRESS"));

                _title.SetActive(true);

                _auto_leave.SetActive(false);
            }
        }
    }

    IEnumerator _UpdateQifenValue()
    {
        while (true)
        {
            float process = _slider.Value;

            // The bar never moves down: when the target drops below it, it keeps rising at one
            // unit per second to 1, snaps to 0, then climbs to the target. For example, from 0.9
            // with target 0.2 it reaches 1 in about 0.1 s, resets to 0, then reaches 0.2 about 0.2
            // s later.
            if (process > _target_qifen_value)
            {
                if (process == 1)
                {
                    process = 0;
                }
                else
                {
                    process += Time.deltaTime * 1f;
                    if (process > 1)
                    {
                        process = 1;
                    }
                }
            }
            else if (process < _target_qifen_value)
            {
                process += Time.deltaTime * 1f;
                if (process > _target_qifen_value)
                {
                    process = _target_qifen_value;
                }
            }

            _slider.Value = process;

            // The glow effect is hidden only at exactly zero.
            if (process == 0)
            {
                _effect.SetActive(false);
            }
            else
            {
                _effect.SetActive(true);
                RectTransform rToTranform = _effect.transform as RectTransform;
                // The effect's x position follows the fill, so a process of 0.5 puts it at 191.
                rToTranform.anchoredPosition = new Vector2(382.0f * process, 0);
            }

            yield return null;
        }
    }

    IEnumerator _ShakeBtn()
    {
        yield return Task.Call(TweenUtils.Shake(_btn.transform, 10, 0.3f, null, true));
    }

    //===== 协议更新数据
    IEnumerator _UpdateTime()
    {
        while (true)
        {
            M2C_WEDDING_INFO data = _model.WeddingInfo;
            if (data != null)
            {
                int time;

                if (data.status == (uint)WeddingSceneControl.ST.Start)
                {
                    time = (int)data.begin_time - TimeUtils.GetServerTimeSec();
                    // Clamped so a start time already passed shows zero, not a negative time.
                    if (time < 0)
                    {
                        time = 0;
                    }
                    mygui_ext.SetText(_title, "CountDown", TimeUtils.Format_Time_By_Seconds(time, false));
                }
                // 结束离开倒计时
                else if (data.status == (uint)WeddingSceneControl.ST.End)
                {
                    // Players get 60 seconds after end_time. Once that is negative, the current
                    // scene behavior is left and the loop ends, so no further countdown updates
                    // run.
                    time = (int)data.end_time + 60 - TimeUtils.GetServerTimeSec();

                    if (time >= 0)
                    {
                        mygui_ext.SetText(_auto_leave, Lang.GetString("WEDDING_LEFT_TIME_EXIT", time));
                    }
                    else
                    {
                        PluginMM.scene.CurrentBehavior.LeaveBehavior();
                        yield break;
                    }
                }
                else
                {
                    time = (int)data.end_time - TimeUtils.GetServerTimeSec();
                    if (time < 0)
                    {
                        time = 0;
                    }

                    mygui_ext.SetText(_title, "CountDown", TimeUtils.Format_Time_By_Seconds(time, false));
                }
            }

            yield return 500;
        }
    }

    //===== public events

    protected override void OnClick(string id)
    {
        // Clicks are ignored until wedding info has arrived.
        if (_model.WeddingInfo != null)
        {
            if (id == "Icons/Icon_WeddingInvite")
            {
                Wedding data = DB.WeddingMap[(int)_model.WeddingInfo.type];

                List<EquipItem> list = new List<EquipItem>();
                foreach (var item in data.gift_reward_preview)
                {
                    // Each preview entry must be a two-element list of item id and stack count.
                    // Null or other sizes are logged and skipped, but an entry that is not an
                    // ArrayList makes this cast throw.
                    ArrayList itemArray = (ArrayList)item;
                    if (null != itemArray && itemArray.Count == 2)
                    {
                        EquipItem equipItem = new EquipItem();
                        equipItem.equip_id = ConvertUtils.ToInt(itemArray[0].ToString());
                        equipItem.stack_num = ConvertUtils.ToInt(itemArray[1].ToString());
                        list.Add(equipItem);
                    }
                    else
                    {
                        Log.LogError("Error data table!");
                        continue;
                    }
                }

                CommonRewardPanel.ShowRewardPanel(Lang.GetString("COMMON_REWARD_PANEL_WEDDING"), list, Lang.GetString("COMMON_REWARD_CONFIRM"), Lang.GetString("COMMON_PANEL_COLSE_BTN"));
            }
        }
    }
}
