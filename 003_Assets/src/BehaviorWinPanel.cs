/*
 * Shows a battle result panel: a win or lose title, both sides' nicknames and power values,
 * several text lines, a confirm button and, when there is a reward, a flip-card choice. ShowPanel
 * stores the caller's PanelParam and then calls Show; OnShow builds the view from that param. With
 * a positive reward_equip_id, OnShow lists three identical face-down cards, plays an entry
 * animation and keeps the buttons hidden. Clicking a card reveals the real reward on that card,
 * fills the other two from a random group, turns every card over and brings the buttons back. A
 * positive btn_count_down_sec starts a countdown on the button label that ends the same way as
 * pressing Button_ok.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using easing;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class BehaviorWinPanel : MyPanel2
{
    /// <summary>
    /// Filled by the caller and read in OnShow and the click handlers; reward_equip_id &lt;= 0
    /// means the panel shows no cards.
    /// </summary>
    public class PanelParam
    {
        public bool is_win;
        public string left_nick;
        public int left_zhanli;
        public string right_nick;
        public int right_zhanli;
        public bool is_miaosha;
        public string info;
        public string btn_text;
        /// <summary>
        /// Seconds until the panel confirms itself; zero or less means no countdown.
        /// </summary>
        public int btn_count_down_sec;
        public string text1;
        public string text2;
        public string text3;
        public int reward_equip_id;
        public int reward_equip_num;

        public Action confirm_callback;
        public bool show_again;
        /// <summary>
        /// Passed to EntityUtils.fetchRandReward to choose what the two cards that were not picked
        /// show.
        /// </summary>
        public int random_group_id;
        /// <summary>
        /// Called when Button_again is clicked; its bool result is not used, and when it is null
        /// the button only hides the panel.
        /// </summary>
        public Func<bool> again_callback;
    }

    private PanelParam _param;
    private List _item_list;
    private Button _button_ok;
    private Button _button_again;
    /// <summary>
    /// Set once a card has been revealed so that later card clicks do nothing; OnShow clears it.
    /// </summary>
    private bool _shown_reward;
    /// <summary>
    /// Index 0-2 of the picked card, written by OnClickReward and read by CardRotate after the
    /// flip.
    /// </summary>
    private int _current_choose_pos;

    public static BehaviorWinPanel Show(PanelParam param)
    {
        var ret = new BehaviorWinPanel();
        ret.ShowPanel(param);
        return ret;
    }

    protected override void OnInit()
    {
        _button_ok = FindChild<Button>("Button_ok");
        _button_again = FindChild<Button>("Button_again");
        _item_list = FindChild<List>("list_item");
    }

    private void ShowPanel(PanelParam param)
    {
        // Stored before Show() because OnShow and the click handlers read _param without checking
        // it.
        _param = param;
        Show();
    }

    protected override void OnHide()
    {
    }

    protected override void OnShow()
    {
        // 标题图
        SetActive("title_win", _param.is_win);
        SetActive("title_lose", !_param.is_win);
        _shown_reward = false;

        // button again
        SetActive("Button_again", _param.show_again);

        SetText("left_nick", _param.left_nick);
        // The localized prefix and the number are joined with no separator, e.g. prefix + 1200.
        SetText("left_zhanli", string.Format("{0}{1}", Lang.GetString("behavior_win_status_format"), _param.left_zhanli));
        SetText("right_nick", _param.right_nick);
        SetText("right_zhanli", string.Format("{0}{1}", Lang.GetString("behavior_win_status_format"), _param.right_zhanli));

        // miaosha 类型
        SetActive("miaosha", _param.is_miaosha);

        // text info
        SetText("info", _param.info);
        SetText("text1", _param.text1);

        // result
        SetText("result", _param.text2);
        SetText("text3", _param.text3);

        // button ok
        var confirm_button_show = !string.IsNullOrEmpty(_param.btn_text);
        if (confirm_button_show)
        {
            SetText("Button_num", _param.btn_text);
        }
        else
        {
            SetText("Button_num", Lang.GetString("record_btn_num"));
        }
        // The countdown runs whether or not there is a reward, so it can confirm and hide the
        // panel before any card is picked.
        if (_param.btn_count_down_sec > 0)
        {
            StartTask("_AutoConfirm", _AutoConfirm());
        }

        // With no reward the buttons show at once, and the return skips all card setup.
        if (_param.reward_equip_id <= 0)
        {
            // 没有奖励, 直接显示按钮
            _button_ok.interactable = true;
            _button_ok.gameObject.SetActive(true);
            if (_param.show_again)
            {
                _button_again.interactable = true;
                _button_again.gameObject.SetActive(true);
            }
            SetActive("tabtable", false);
            return;
        }

        // 有奖励, 翻牌选择
        SetActive("tabtable", true);
        // Both buttons stay hidden and disabled until OnClickReward runs.
        _button_ok.interactable = false;
        _button_again.interactable = false;
        _button_ok.gameObject.SetActive(false);
        _button_again.gameObject.SetActive(false);

        // The same entry is added three times, so the cards look the same until one is clicked.
        var reward = new DictionaryEntry(_param.reward_equip_id, _param.reward_equip_num);
        var list_show = new List<DictionaryEntry>();
        list_show.Add(reward);
        list_show.Add(reward);
        list_show.Add(reward);
        _item_list.UpdateItems(list_show, OnRewardInitUI);

        // tween
        StartTask("RewardItemAppearEffect", RewardItemAppearEffect());
    }

    private IEnumerator _AutoConfirm()
    {
        // The end time is computed once; each pass through the loop relabels the button, e.g. with
        // 5 seconds left the label reads "<text>(5s)".
        var end_time = TimeUtils.GetGameTimeSec() + _param.btn_count_down_sec;
        while (true)
        {
            var now = TimeUtils.GetGameTimeSec();
            var left_sec = end_time - now;
            if (left_sec <= 0)
            {
                break;
            }
            if (!string.IsNullOrEmpty(_param.btn_text))
            {
                SetText("Button_num", _param.btn_text + string.Format("({0}s)", left_sec));
            }
            else
            {
                SetText("Button_num", Lang.GetString("record_btn_num") + string.Format("({0}s)", left_sec));
            }
            yield return 500;
        }
        // On timeout this does what a Button_ok click does: the callback, then Hide.
        if (_param.confirm_callback != null)
        {
            _param.confirm_callback();
        }
        Hide();
    }

    /// <summary>
    /// Face-down look: question mark on; icon, count and title background off.
    /// </summary>
    private void OnRewardInitUI(GameObject item, DictionaryEntry itemData)
    {
        // 设置数据
        item.SetData(itemData);
        // icon
        item.FindChild("Icon").SetActive(false);
        // 初始化为问号
        item.FindChild("Question").SetActive(true);
        // reward num
        item.FindChild("Reward_num").SetActive(false);
        item.FindChild("Back_ground").SetActive(false);
    }

    /// <summary>
    /// Face-up look: the icon is always set, the title and quality frame only when the equip record
    /// exists, and the count only when it is above 1.
    /// </summary>
    private void OnRewardShownUI(GameObject item, DictionaryEntry itemData)
    {
        var id = ConvertUtils.ToInt(itemData.Key.ToString());
        var num = ConvertUtils.ToInt(itemData.Value.ToString());
        var equip = DB.EquipBaseMap[id];
        // 设置数据
        item.SetData(itemData);
        // icon
        item.FindChild("Icon").SetEquipIconAndActive(id);
        if (equip != null)
        {
            var back_ground = item.FindChild("Back_ground");
            back_ground.SetTextAndActive(equip.title);
            back_ground.SetEquipTitleByQuality(equip.quality);
        }
        // reward num
        if (num > 1)
        {
            item.FindChild("Reward_num").SetTextAndActive(num.ToString());
        }
    }

    private IEnumerator RewardItemAppearEffect()
    {
        // All cards are hidden first, then after the wait each is reset and shown with a bounce
        // scale tween.
        Assert.AssertTrue(_item_list != null);
        for (int i = 0; i < _item_list.ItemCount; i++)
        {
            _item_list.GetItem(i).SetActive(false);
        }
        yield return 500;

        for (int i = 0; i < _item_list.ItemCount; i++)
        {
            var item = _item_list.GetItem(i);
            item.SetActive(true);
            item.FindChild("Card").transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
            item.FindChild("Question").transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
            // The icon starts turned 180 degrees about Y, the same angle CardRotate later turns
            // each Card.
            item.FindChild("Icon").transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
            item.FindChild("Choose").SetActive(false);
            // The tween runs as a subtask and is not awaited; the final yield gives the 0.5-length
            // tweens time to play.
            Task.RunSubTask(TweenUtils.ScaleAndMoveby(item.transform as RectTransform, Vector2.zero, new Vector2(2f, 2f), 0.5f, true, Bounce.easeOut));
        }
        yield return 500;
    }

    private IEnumerator CardRotate()
    {
        Assert.AssertTrue(_item_list != null);
        for (int i = 0; i < _item_list.ItemCount; i++)
        {
            var card = _item_list.GetItem(i).FindChild("Card");
            Task.RunSubTask(TweenUtils.RotateY(card.transform, 180f, 0.5f, false, Linear.easeNone));
        }
        yield return 500;

        // The highlight goes on only after the wait that lets the flips play.
        var choose_item = _item_list.GetItem(_current_choose_pos);
        choose_item.FindChild("Choose").SetActive(true);
    }

    private void OnClickReward(string id)
    {
        // Clicks are ignored while cards are still appearing and after a card has already been
        // revealed.
        if (IsTaskRuning("RewardItemAppearEffect"))
        {
            return;
        }
        if (_shown_reward)
        {
            return;
        }

        // 翻牌选中的位置
        _current_choose_pos = 0;
        for (int i = 0; i < 3; i++)
        {
            if (_item_list.GetItem(i).name == id)
            {
                _current_choose_pos = i;
                break;
            }
        }

        // 选中的牌显示奖励
        GameObject item = _item_list.GetItem(_current_choose_pos);
        // A zero id is only logged; the reveal goes on with it.
        if (_param.reward_equip_id == 0)
        {
            Log.LogError("奖励装备为空");
        }
        OnRewardShownUI(item, new DictionaryEntry(_param.reward_equip_id, _param.reward_equip_num));

        // 其他的牌随机展现
        var list = EntityUtils.fetchRandReward(0, _param.random_group_id, 2);
        if (list.Count != 2)
        {
            Log.LogError("转盘数量不对");
        }
        for (int index = 0; index < 3; index++)
        {
            if (index == _current_choose_pos)
            {
                continue;
            }
            var other = _item_list.GetItem(index);
            var data = new DictionaryEntry();
            if (list.Count > 0)
            {
                data.Key = list[0].equip_id;
                list.RemoveAt(0);
            }
            else
            {
                data.Key = _param.reward_equip_id;
            }
            // The other cards get a count of 1, so OnRewardShownUI shows no count on them.
            data.Value = 1;
            OnRewardShownUI(other, data);
        }

        _button_ok.interactable = true;
        // Button_again is enabled even when show_again is false, but it is only made visible when
        // show_again is true.
        _button_again.interactable = true;
        _button_ok.gameObject.SetActive(true);
        if (_param.show_again)
        {
            _button_again.gameObject.SetActive(true);
        }
        _shown_reward = true;
        SoundManager.PlayUISound(50005);
        StartTask("CardRotate", CardRotate());
    }

    protected override void OnClick(string id)
    {
        // Card objects are recognized by names that start with "item".
        if (id.StartsWith("item"))
        {
            OnClickReward(id);
        }
        else if (id == "Button_ok")
        {
            if (_param.confirm_callback != null)
            {
                _param.confirm_callback();
            }
            Hide();
        }
        else if (id == "Button_again")
        {
            if (_param.again_callback != null)
            {
                _param.again_callback();
            }
            else
            {
                Hide();
            }
        }
    }
}
