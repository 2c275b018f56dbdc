/*
 * Shows a panel where the player sets up a gold share sent through chat: an amount, a count, one
 * of two channel toggles and a message. OnInit looks up and caches the controls by hierarchy path,
 * and OnShow resets them to fixed defaults each time the panel opens. OnChange and OnClick get the
 * path of the changed or clicked element as id and switch on it. The send button checks the
 * toggles and the message, calls sendShareHongBao with the current values, then hides the panel.
 */
using UnityEngine.UI;
using UnityEngine;
using mygui2;

public class GoldSharePanel : MyPanel2
{

    /// <summary>
    /// Channel toggles; the OnChange handling keeps exactly one of the two on after a change event.
    /// </summary>
    private Toggle _world;
    private Toggle _juntuan;
    /// <summary>
    /// Set by OnShow to range 50 to 10000 and sent as the second argument of sendShareHongBao.
    /// </summary>
    private NumberInput _gold_input;
    /// <summary>
    /// Set by OnShow to range 5 to 30 and sent as the third argument of sendShareHongBao.
    /// </summary>
    private NumberInput _shoudai_input;
    /// <summary>
    /// Message sent as the last argument; an empty text blocks sending.
    /// </summary>
    private InputField _field;

    protected override void OnInit()
    {
        // These paths must match the panel's hierarchy and agree with the ids that OnChange and
        // OnClick switch on.
        _gold_input = FindChild<NumberInput>("Bg/value/number", false, true);
        _world = FindChild<Toggle>("Bg/world/Toggle", false, true);
        _juntuan = FindChild<Toggle>("Bg/junzhong/Toggle", false, true);
        _shoudai_input = FindChild<NumberInput>("Bg/shoudai/number", false, true);
        _field = FindChild<InputField>("Bg/Button (1)/InputField", false, true);
    }

    /// <summary>
    /// Each call builds and shows a new instance rather than reusing an open one.
    /// </summary>
    public static GoldSharePanel ShowSharePanel()
    {
        GoldSharePanel create = new GoldSharePanel();
        create.Show();
        return create;
    }

    protected override void OnTerm()
    {
    }

    protected override void OnShow()
    {
        // Defaults are applied again on every show, so reopening the panel drops the previous
        // entries.
        _gold_input.MinValue = 50;
        _gold_input.MaxValue = 10000;
        _gold_input.Value = 100;
        _shoudai_input.MinValue = 5;
        _shoudai_input.MaxValue = 30;
        _shoudai_input.Value = 10;
        _world.isOn = true;
        _juntuan.isOn = false;
        // The field starts with localized text, so the empty-message check only stops a send after
        // the player clears it.
        _field.characterLimit = 40;
        _field.text = Lang.GetString("max_word_limit");
        // The tip's format argument is gold minus game_gold; for example, 500 and 200 give 300.
        SetText("Bg/tip/Text", Lang.GetString("gold_share_tip", PluginMM.role.model.role.gold - PluginMM.role.model.role.game_gold));

    }

    protected override void OnHide()
    {

    }
    protected override void OnChange(string id)
    {
        switch (id)
        {
            // Turning world on while the other toggle is on switches the other off, and turning
            // world off while the other is off forces world back on, so the pair never ends both
            // on or both off.
            case "Bg/world/Toggle":
                {
                    bool ison = _world.isOn;
                    if (_juntuan.isOn)
                    {
                        if (ison)
                        {
                            _juntuan.isOn = false;
                        }
                    }
                    else if (!ison)
                    {
                        _world.isOn = true;
                    }
                }
                break;
            case "Bg/junzhong/Toggle":
                {
                    bool ison = _juntuan.isOn;
                    if (_world.isOn)
                    {
                        if (ison)
                        {
                            _world.isOn = false;
                        }
                    }
                    else if (!ison)
                    {
                        _juntuan.isOn = true;
                    }
                }
                break;
            // Both step buttons share one refresh: less_btn stays enabled only while the value is
            // below MaxValue and more_btn only while it is above MinValue, matching the direction
            // each click moves the value in OnClick.
            case "Bg/value/number/less_btn":
            case "Bg/value/number/more_btn":
                {
                    FindChild<Button>("Bg/value/number/less_btn", false, true).interactable = _gold_input.Value < _gold_input.MaxValue;
                    FindChild<Button>("Bg/value/number/more_btn", false, true).interactable = _gold_input.Value > _gold_input.MinValue;
                }
                break;
            case "Bg/shoudai/number/less_btn":
            case "Bg/shoudai/number/more_btn":
                {
                    FindChild<Button>("Bg/shoudai/number/less_btn", false, true).interactable = _shoudai_input.Value < _shoudai_input.MaxValue;
                    FindChild<Button>("Bg/shoudai/number/more_btn", false, true).interactable = _shoudai_input.Value > _shoudai_input.MinValue;
                }
                break;
        }

    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "Bg/world/Toggle":
                {
                    bool ison = _world.isOn;
                    if (_juntuan.isOn)
                    {
                        if (ison)
                        {
                            _world.isOn = false;
                        }
                    }
                    else if (!ison)
                    {
                        _world.isOn = true;
                    }
                }
                break;
            case "Bg/junzhong/Text":
                {
                    bool ison = _juntuan.isOn;
                    if (_world.isOn)
                    {
                        if (ison)
                        {
                            _juntuan.isOn = false;
                        }
                    }
                    else if (!ison)
                    {
                        _juntuan.isOn = true;
                    }
                }
                break;
            case "Bg/Button":
                {
                    bool can = _juntuan.isOn || _world.isOn;
                    // With neither toggle on, a tip is shown and the panel stays open.
                    if (!can)
                    {
                        BaseMM.notice.ShowTip(Lang.GetString("gold_share_no_world_tip2"), false, false);
                        break;
                    }
                    if (string.IsNullOrEmpty(_field.text))
                    {
                        BaseMM.notice.ShowTip(Lang.GetString("gold_share_no_text_tip"), false, false);
                        break;
                    }
                    // If both toggles are on, the world check wins and 5 is sent; the panel hides
                    // only after the send call.
                    PluginMM.chat_sys.model.sendShareHongBao(_world.isOn ? 5 : 3, _gold_input.Value, _shoudai_input.Value, _field.text);
                    Hide();
                    break;
                }
            case "Bg/value/number/less_btn":
                {
                    // less_btn adds 10 and more_btn subtracts 10; from the default 100, one click
                    // here gives 110.
                    _gold_input.Value = _gold_input.Value + 10;
                    break;
                }

            case "Bg/value/number/more_btn":
                {
                    _gold_input.Value = _gold_input.Value - 10;
                    break;
                }
            case "Bg/shoudai/number/less_btn":
                {
                    // Same step of 10 for the count; from the default 10, two clicks reach the
                    // maximum of 30.
                    _shoudai_input.Value = _shoudai_input.Value + 10;
                    break;
                }

            case "Bg/shoudai/number/more_btn":
                {
                    _shoudai_input.Value = _shoudai_input.Value - 10;
                    break;
                }
            case "Bg/Button (1)/tip_btn":
                {
                    // The help text opens in the shared help panel, aligned to the upper left.
                    CommonHelpPanel.ShowHelp(Lang.GetString("gold_share_help"), TextAnchor.UpperLeft);
                    break;
                }
            default: break;

        }

    }

}
