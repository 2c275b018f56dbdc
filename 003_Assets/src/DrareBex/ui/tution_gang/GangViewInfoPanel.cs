/*
 * Fills the gang info panel's text fields from the GangSimpleData in info each time the panel is
 * shown, so info must be set before showing. Initialization and clicks do nothing.
 */
using System.Runtime.CompilerServices;
using PackGang;
using UnityEngine;
using mygui2;

public class GangViewInfoPanel : MyPanel2 {
    public GangSimpleData info = null;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit() {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow() {
        byte? gtype = info.type;
        // When the nullable type is 1, a fixed prefix goes before the title. Null or any other
        // value shows the title alone.
        if (gtype == 1) {
            mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(68206), false, true), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(335464) + info.title);
        } else {
            mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(68206), false, true), info.title);
        }
        // Master name, level and fight capacity go through SetTextByArgs, while title and notice
        // are set with SetText.
        mygui_ext.SetTextByArgs(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(335476), false, true), info.master_nick);
        mygui_ext.SetTextByArgs(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13566), false, true), info.level);
        mygui_ext.SetTextByArgs(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(230506), false, true), info.fight_capacity);
        mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(341036), false, true), info.notice);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id) {
    }
}
