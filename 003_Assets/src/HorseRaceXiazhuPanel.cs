/*
 * Betting dialog for a single horse. ShowXiazhu stores the horse id before Show, because OnShow
 * reads it to load the horse. OnInit finds the number input and the plus and minus buttons once.
 * OnShow resets the amount to 1, caps it from the player's silver and sets the button states.
 * OnChange keeps those states in line with the value. The confirm click sends the bet through the
 * model and closes the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class HorseRaceXiazhuPanel : mygui2.MyPanel2
{
    private int _horse_id;
    private NumberInput _input_bar;
    private UnityEngine.UI.Button m_addbtn;
    private UnityEngine.UI.Button m_delbtn;

    public static HorseRaceXiazhuPanel ShowXiazhu(int horse_id)
    {
        HorseRaceXiazhuPanel panel = new HorseRaceXiazhuPanel();
        // Must be assigned before Show, since OnShow looks the horse up by this id.
        panel._horse_id = horse_id;
        panel.Show();
        return panel;
    }

    protected override void OnInit()
    {
        base.OnInit();

        _input_bar = FindChild<NumberInput>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273868), false, true);
        // Starting limits; OnShow replaces MaxValue on each showing.
        _input_bar.MinValue = 1;
        _input_bar.MaxValue = 9999;
        _input_bar.Value = 1;

        m_addbtn = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262528), false, true).GetComponent<Button>();
        m_delbtn = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262552), false, true).GetComponent<Button>();
    }

    protected override void OnShow()
    {
        var horse = DB.HorseRaceMap[_horse_id];
        mygui_ext.SetSprite(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(624954), false, true), HorseRaceControl.GetHorseCountryPic(horse.country_id));

        _input_bar.Value = 1;
        // Integer division by 1000; for example, 25500 silver gives a maximum of 25.
        _input_bar.MaxValue = PluginMM.role.model.role.silver / 1000;

        // Plus is enabled only when the cap lets the value rise above its starting 1.
        m_addbtn.interactable = 1 < _input_bar.MaxValue;

        SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(683954), horse.title);

        SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13556), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(683984), PluginMM.role.model.role.silver));

        // The value starts at 1, the minimum, so minus begins disabled.
        m_delbtn.interactable = false;
    }

    protected override void OnChange(string id)
    {
        // Reacts only to change events carrying this id and ignores all others.
        if (id != JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262482))
            return;

        int value = _input_bar.Value;
        m_delbtn.interactable = value > _input_bar.MinValue;
        m_addbtn.interactable = value < _input_bar.MaxValue;
    }

    protected override void OnClick(string id)
    {
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(234096))
        {
            PluginMM.horse_race.model.Xiazhu(_horse_id, _input_bar.Value);
            Hide();
            return;
        }

        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262528))
        {
            // Plus and minus each move the amount by 10 per click.
            _input_bar.Value += 10;
            return;
        }

        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262552))
        {
            _input_bar.Value -= 10;
        }
    }
}
